using System;
using System.Linq;
using ixtaro.numerics;
using ixsavo.model.plots;
using ixsavo.view.min.plot;
using jalrofen.app;
using jalrofen.config;
using jalrofen.vectors;

namespace ixsavo.model.plotters
{
	/// <summary>From a curve in the solver's units to what a diagram draws and writes.</summary>
	internal static class diagram_plotters
	{
		/// <summary>The curve's extent along both axes, and the scale that maps it onto 0..1.</summary>
		public static plot_view_model getPlot(LightweightUserUnitsFacade userUnits, number_display_formatting notation, plot_model data)
		{
			var (xs, ys) = data.data;
			double xMin = xs.DefaultIfEmpty().Min(), xMax = xs.DefaultIfEmpty().Max();
			double yMin = Math.Min(0, data.min), yMax = Math.Max(0, data.max);
			return new plot_view_model
			{
				unitSemantic = data.unitSemantic,
				xMin = xMin,
				xMax = xMax,
				ymin = new NumericValue(yMin, 0),
				_xscale = xMax > xMin ? 1 / (xMax - xMin) : 1,
				_yscale = yMax > yMin ? 1 / (yMax - yMin) : 1,
				plotXEndPoints = new Vector(xMin, xMax),
			};
		}

		/// <summary>A value of the curve, in the user's units for its kind, as "12.5 kip".</summary>
		public static string format(double value, string unitSemantic, LightweightUserUnitsFacade userUnits, number_display_formatting notation)
		{
			var type = measurementType(unitSemantic);
			if (type == null || userUnits == null) return notation.Format(value);
			var reference = LightweightUserUnitsFacade.createDefaults().unitInfo(type.Value);
			return value_with_units.fromDouble(value, reference).format(userUnits, notation);
		}

		static MeasurementType? measurementType(string unitSemantic) => unitSemantic switch
		{
			UnitSemantic.force => MeasurementType.force,
			UnitSemantic.moment => MeasurementType.MOMENT,
			UnitSemantic.angle => MeasurementType.angle,
			UnitSemantic.deflection or UnitSemantic.length => MeasurementType.length,
			UnitSemantic.pressure => MeasurementType.PRESSURE,
			_ => null,
		};
	}
}
