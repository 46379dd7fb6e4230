/*
 * Draws round pipe sections from RoundPipeCrossSectionDesc's description path and RoundPipeArea's
 * area path.
 */
using beamer.crosssection;
using beamer.model.crosssection.area;
using beamer.model.crosssection.description;
using beamer.model.render;
using jalrofen.drawing;

namespace beamer.model.crosssection.raster{
internal class RoundPipeRaster : CrossSectionRaster<RoundPipeCrossSection>
{
    protected override point[][] getDescriptionPath(RoundPipeCrossSection model)=>RoundPipeCrossSectionDesc.getDescriptionPath(model);

    /// <summary>
    /// The area path is scaled so the overview frame's larger side becomes 1, at the requested
    /// quality.
    /// </summary>
    protected override rasterized_path[] getPath(RoundPipeCrossSection model,RasterQuality quality)=>RoundPipeArea.getPathForScale(model,scale(model.SectionOverviewFrame),quality);
}

}
