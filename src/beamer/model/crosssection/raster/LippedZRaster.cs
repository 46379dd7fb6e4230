/*
 * Draws lipped Z sections from LippedZCrossSectionDesc's description path and LippedZArea's area
 * path.
 */
using beamer.crosssection;
using beamer.model.crosssection.area;
using beamer.model.crosssection.description;
using beamer.model.render;
using jalrofen.drawing;

namespace beamer.model.crosssection.raster{
internal class LippedZRaster : CrossSectionRaster<LippedZCrossSection>
{
    protected override point[][] getDescriptionPath(LippedZCrossSection model)=>LippedZCrossSectionDesc.getDescriptionPath(model);

    /// <summary>
    /// The area path is scaled so the overview frame's larger side becomes 1, at the requested
    /// quality.
    /// </summary>
    protected override rasterized_path[] getPath(LippedZCrossSection model,RasterQuality quality)=>LippedZArea.getPathForScale(model,scale(model.SectionOverviewFrame),quality);
}

}
