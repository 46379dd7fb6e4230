/*
 * Draws lipped C channel sections: LippedCChannelCrossSectionDesc supplies the description path,
 * LippedCChannelArea the area path at the given quality.
 */
using beamer.crosssection;
using beamer.model.crosssection.area;
using beamer.model.crosssection.description;
using beamer.model.render;
using jalrofen.drawing;

namespace beamer.model.crosssection.raster{
internal class LippedCChannelRaster : CrossSectionRaster<LippedCChannelCrossSection>
{
    protected override point[][] getDescriptionPath(LippedCChannelCrossSection model)=>LippedCChannelCrossSectionDesc.getDescriptionPath(model);

    /// <summary>
    /// The overview frame's larger side is scaled to 1 for the area path.
    /// </summary>
    protected override rasterized_path[] getPath(LippedCChannelCrossSection model,RasterQuality quality)=>LippedCChannelArea.getPathForScale(model,scale(model.SectionOverviewFrame),quality);
}

}
