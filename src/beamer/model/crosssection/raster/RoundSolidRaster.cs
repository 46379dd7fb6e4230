/*
 * Draws solid round sections: RoundSolidCrossSectionDesc gives the description path,
 * RoundSolidArea the area path.
 */
using beamer.crosssection;
using beamer.model.crosssection.area;
using beamer.model.crosssection.description;
using beamer.model.render;
using jalrofen.drawing;

namespace beamer.model.crosssection.raster{
internal class RoundSolidRaster : CrossSectionRaster<RoundSolidCrossSection>
{
    protected override point[][] getDescriptionPath(RoundSolidCrossSection model)=>RoundSolidCrossSectionDesc.getDescriptionPath(model);

    /// <summary>
    /// The area path is scaled so the overview frame's larger side becomes 1, at the requested
    /// quality.
    /// </summary>
    protected override rasterized_path[] getPath(RoundSolidCrossSection model,RasterQuality quality)=>RoundSolidArea.getPathForScale(model,scale(model.SectionOverviewFrame),quality);
}

}
