/*
 * Draws T sections: TBeamCrossSectionDesc gives the description path and TBeamArea the area path
 * at the requested quality.
 */
using beamer.crosssection;
using beamer.model.crosssection.area;
using beamer.model.crosssection.description;
using beamer.model.render;
using jalrofen.drawing;

namespace beamer.model.crosssection.raster{
internal class TBeamRaster : CrossSectionRaster<TBeamCrossSection>
{
    protected override point[][] getDescriptionPath(TBeamCrossSection model)=>TBeamCrossSectionDesc.getDescriptionPath(model);

    /// <summary>
    /// Scaled so the overview frame's larger side becomes 1.
    /// </summary>
    protected override rasterized_path[] getPath(TBeamCrossSection model,RasterQuality quality)=>TBeamArea.getPathForScale(model,scale(model.SectionOverviewFrame),quality);
}

}
