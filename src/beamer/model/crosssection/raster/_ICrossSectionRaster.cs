/*
 * Partial interface that turns a cross-section model into outlines: plain point paths, and
 * rasterized paths at a chosen quality.
 */
using jalrofen.drawing;

using beamer.crosssection;
using beamer.model.render;

namespace beamer.model.crosssection.raster
{
    partial interface ICrossSectionRaster
    {
        point[][] getDescriptionPath(CrossSectionModel model);
        rasterized_path[] getPath(CrossSectionModel model, RasterQuality quality);
    }
}
