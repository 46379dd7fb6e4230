/*
 * Draws rectangular pipe sections, taking the description path from
 * RectangularPipeCrossSectionDesc and the area path from RectangularPipeArea.
 */
using beamer.crosssection;
using beamer.model.crosssection.area;
using beamer.model.crosssection.description;
using beamer.model.render;
using jalrofen.drawing;

namespace beamer.model.crosssection.raster{
internal class RectangularPipeRaster : CrossSectionRaster<RectangularPipeCrossSection>
{
    protected override point[][] getDescriptionPath(RectangularPipeCrossSection model)=>RectangularPipeCrossSectionDesc.getDescriptionPath(model);

    /// <summary>
    /// Scaled so the larger side of the overview frame becomes 1, at the requested quality.
    /// </summary>
    protected override rasterized_path[] getPath(RectangularPipeCrossSection model,RasterQuality quality)=>RectangularPipeArea.getPathForScale(model,scale(model.SectionOverviewFrame),quality);
}

}
