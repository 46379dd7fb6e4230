using System.Collections.Concurrent;
using beamer.crosssection;
using beamer.model.render;
using jalrofen;
using jalrofen.drawing;
using ixtaro.numerics;


namespace beamer.model.crosssection.raster{
interface ICrossSectionRaster
{
}

abstract class CrossSectionRaster<T> : ICrossSectionRaster where T : CrossSectionModel
{
    protected abstract point[][] getDescriptionPath(T model);

    protected abstract rasterized_path[] getPath(T model,RasterQuality quality);
}

	static class CrossSectionRaster
	{
	}
}
