/*
 * Maps each cross-section model type to a raster that produces its description path and its area
 * path at a chosen quality. The generic base lets each shape's raster take its own model type,
 * casting the general model in the interface members. CrossSectionRaster.of picks the raster by
 * the model's exact runtime type.
 */
using System.Collections.Concurrent;
using beamer.crosssection;
using beamer.model.render;
using jalrofen;
using jalrofen.drawing;
using ixtaro.numerics;


namespace beamer.model.crosssection.raster{
partial interface ICrossSectionRaster
{
}

abstract class CrossSectionRaster<T> : ICrossSectionRaster where T : CrossSectionModel
{
    protected abstract point[][] getDescriptionPath(T model);

    protected abstract rasterized_path[] getPath(T model,RasterQuality quality);

    /// <summary>
    /// A model that is not a T throws InvalidCastException here.
    /// </summary>
    point[][] ICrossSectionRaster.getDescriptionPath(CrossSectionModel model)=>getDescriptionPath((T)model);

    rasterized_path[] ICrossSectionRaster.getPath(CrossSectionModel model,RasterQuality quality)=>getPath((T)model,quality);

    /// <summary>Scales a section so that the larger side of its frame is 1.</summary>
    protected static double scale(rectangle frame)=>1/System.Math.Max(frame.width,frame.height);
}

	static class CrossSectionRaster
	{
		/// <summary>
		/// Eleven entries keyed by exact runtime type. Because of indexes this table, a subclass or
		/// an unlisted type throws KeyNotFoundException, and each raster instance is shared by all
		/// callers.
		/// </summary>
		static readonly ConcurrentDictionary<System.Type, ICrossSectionRaster> rasters = new ConcurrentDictionary<System.Type, ICrossSectionRaster>
		{
			[typeof(IBeamCrossSection)] = new IBeamRaster(),
			[typeof(CChannelCrossSection)] = new CChannelRaster(),
			[typeof(AngleCrossSection)] = new AngleRaster(),
			[typeof(TBeamCrossSection)] = new TBeamRaster(),
			[typeof(LippedAngleCrossSection)] = new LippedAngleRaster(),
			[typeof(LippedCChannelCrossSection)] = new LippedCChannelRaster(),
			[typeof(LippedZCrossSection)] = new LippedZRaster(),
			[typeof(RectangularSolidCrossSection)] = new RectangularSolidRaster(),
			[typeof(RectangularPipeCrossSection)] = new RectangularPipeRaster(),
			[typeof(RoundSolidCrossSection)] = new RoundSolidRaster(),
			[typeof(RoundPipeCrossSection)] = new RoundPipeRaster(),
		};

		/// <summary>The raster that draws sections of the model's kind.</summary>
		public static ICrossSectionRaster of(CrossSectionModel model)=>rasters[model.GetType()];
	}
}
