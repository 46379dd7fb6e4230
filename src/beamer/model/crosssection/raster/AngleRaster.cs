/*
 * Draws angle sections: AngleCrossSectionDesc gives the description path and AngleArea the area
 * path at the requested quality.
 */
using beamer.crosssection;
using beamer.model.crosssection.area;
using beamer.model.crosssection.description;
using beamer.model.render;
using jalrofen.drawing;

namespace beamer.model.crosssection.raster{
internal class AngleRaster : CrossSectionRaster<AngleCrossSection>
{
    protected override point[][] getDescriptionPath(AngleCrossSection model)=>AngleCrossSectionDesc.getDescriptionPath(model);

    /// <summary>
    /// Scaled so the overview frame's larger side becomes 1.
    /// </summary>
    protected override rasterized_path[] getPath(AngleCrossSection model,RasterQuality quality)=>AngleArea.getPathForScale(model,scale(model.SectionOverviewFrame),quality);
}

}
