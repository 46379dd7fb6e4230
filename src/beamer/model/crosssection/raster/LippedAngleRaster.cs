/*
 * Draws lipped angle sections, with LippedAngleCrossSectionDesc giving the description path and
 * LippedAngleArea the area path.
 */
using beamer.crosssection;
using beamer.model.crosssection.area;
using beamer.model.crosssection.description;
using beamer.model.render;
using jalrofen.drawing;

namespace beamer.model.crosssection.raster{
internal class LippedAngleRaster : CrossSectionRaster<LippedAngleCrossSection>
{
    protected override point[][] getDescriptionPath(LippedAngleCrossSection model)=>LippedAngleCrossSectionDesc.getDescriptionPath(model);

    /// <summary>
    /// The area path is scaled so the overview frame's larger side becomes 1.
    /// </summary>
    protected override rasterized_path[] getPath(LippedAngleCrossSection model,RasterQuality quality)=>LippedAngleArea.getPathForScale(model,scale(model.SectionOverviewFrame),quality);
}

}
