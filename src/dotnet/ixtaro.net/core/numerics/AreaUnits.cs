/*
 * Describes six units for MeasurementType.area. The square meter is the base, built with
 * ConversionBase.itself and DerivedZero.instance. The others carry linear factors that are squares
 * of length ratios, and each getter builds a new object per call.
 */
using System.Runtime.CompilerServices;
using ixtaro.numerics;

namespace ixtaro.numerics
{
	internal static class AreaUnits
	{
		public static unit_info_data[] All
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new[]
				{
					Meter,
					Centimeter,
					Millimeter,
					Inch,
					Foot,
					Yard,
				};
			}
		}

		public static unit_info_data Meter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new unit_info_data(
					">m₂<",
					">m²<",
					MeasurementType.area,
					new[] { "square meter", "square meters" },
					new[] { "m²" },
					ConversionBase.itself,
					DerivedZero.instance
				);
			}
		}

		/// <summary>
		/// The centimeter and millimeter factors are (1/100)² = 1/10000 and (1/1000)² = 1/1000000.
		/// </summary>
		public static unit_info_data Centimeter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new unit_info_data(
					">cm₂<",
					">cm²<",
					MeasurementType.area,
					new[] { "square centimeter", "square centimeters" },
					new[] { "cm²" },
					new ConversionLinear(1.0 / 10000.0),
					null
				);
			}
		}

		public static unit_info_data Millimeter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new unit_info_data(
					">mm₂<",
					">mm²<",
					MeasurementType.area,
					new[] { "square millimeter", "square millimeters" },
					new[] { "mm²" },
					new ConversionLinear(1.0 / 1000000.0),
					null
				);
			}
		}

		/// <summary>
		/// 0.0254 × 0.0254 = 0.00064516, passed through fromConversionToLesser, whereas foot and
		/// yard use fromLesserToConversion.
		/// </summary>
		public static unit_info_data Inch
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new unit_info_data(
					">in₂<",
					">in²<",
					MeasurementType.area,
					new[] { "square inch", "square inches", "square in.", "square in", "sq. in." },
					new[] { "in²" },
					ConversionLinear.fromConversionToLesser(0.0254 * 0.0254),
					null
				);
			}
		}

		/// <summary>
		/// 0.09290304 is 0.3048². The names come from quickMatches("foot") on a ConversionLinear of
		/// 0.0254 × 12 rather than from a literal array.
		/// </summary>
		public static unit_info_data Foot
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new unit_info_data(
					">ft₂<",
					">ft²<",
					MeasurementType.area, new ConversionLinear(0.0254 * 12).quickMatches("foot"), new[] { "ft²", "ft^2" },
					ConversionLinear.fromLesserToConversion(0.09290304),
					null
				);
			}
		}

		/// <summary>
		/// The factor is 0.09290304 × 9 = 0.83612736, the square of 0.9144.
		/// </summary>
		public static unit_info_data Yard
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new unit_info_data(
					">yrd₂<",
					">yrd²<",
					MeasurementType.area,
					new[] { "square yard", "square yards" },
					new[] { "yard²" },
					ConversionLinear.fromLesserToConversion(0.09290304 * 3 * 3),
					null
				);
			}
		}
	}
}
