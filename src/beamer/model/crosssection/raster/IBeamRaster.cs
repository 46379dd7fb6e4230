using beamer.crosssection;
using beamer.model.crosssection.area;
using beamer.model.crosssection.description;
using beamer.model.render;
using jalrofen.drawing;

namespace beamer.model.crosssection.raster{
internal class IBeamRaster : CrossSectionRaster<IBeamCrossSection>
{
    protected override point[][] getDescriptionPath(IBeamCrossSection model)=>IBeamCrossSectionDesc.getDescriptionPath(model);

    /// <summary>
    /// Scaled so the overview frame's larger side is 1.
    /// </summary>
    protected override rasterized_path[] getPath(IBeamCrossSection model,RasterQuality quality)=>IBeamArea.getPathForScale(model,scale(model.SectionOverviewFrame),quality);
}

}
