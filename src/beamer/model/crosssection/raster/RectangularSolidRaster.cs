/*
 * Draws solid rectangular sections, taking the description path from
 * RectangularSolidCrossSectionDesc and the area path from RectangularSolidArea.
 */
using beamer.crosssection;
using beamer.model.crosssection.area;
using beamer.model.crosssection.description;
using beamer.model.render;
using jalrofen.drawing;

namespace beamer.model.crosssection.raster{
internal class RectangularSolidRaster : CrossSectionRaster<RectangularSolidCrossSection>
{
    protected override point[][] getDescriptionPath(RectangularSolidCrossSection model)=>RectangularSolidCrossSectionDesc.getDescriptionPath(model);

    /// <summary>
    /// Scaled so the larger side of the overview frame becomes 1, at the requested quality.
    /// </summary>
    protected override rasterized_path[] getPath(RectangularSolidCrossSection model,RasterQuality quality)=>RectangularSolidArea.getPathForScale(model,scale(model.SectionOverviewFrame),quality);
}

}
