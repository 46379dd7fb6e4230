/*
 * Draws C channel sections, taking the description path from CChannelCrossSectionDesc and the area
 * path from CChannelArea.
 */
using beamer.crosssection;
using beamer.model.crosssection.area;
using beamer.model.crosssection.description;
using beamer.model.render;
using jalrofen.drawing;

namespace beamer.model.crosssection.raster{
internal class CChannelRaster : CrossSectionRaster<CChannelCrossSection>
{
    protected override point[][] getDescriptionPath(CChannelCrossSection model)=>CChannelCrossSectionDesc.getDescriptionPath(model);

    /// <summary>
    /// The area path is scaled so the overview frame's larger side becomes 1.
    /// </summary>
    protected override rasterized_path[] getPath(CChannelCrossSection model,RasterQuality quality)=>CChannelArea.getPathForScale(model,scale(model.SectionOverviewFrame),quality);
}

}
