/*
 * Describes four units for MeasurementType.length6, with m⁶ as the base, each factor the sixth
 * power of the length ratio. LengthUnits reads the names of meter, centimeter and millimeter here
 * and passes these objects as an extra argument.
 */
using System.Runtime.CompilerServices;
using ixtaro.numerics;

namespace ixtaro.numerics
{
	internal static class Length6Units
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
				};
			}
		}

		public static unit_info_data Meter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new unit_info_data(
					">m⁶<",
					">m⁶<",
					MeasurementType.length6,
					new[] { "meter to the 6th", "meter to the sixth", "meters to the sixth", "meters to the 6th", "meter^6", "meter^6th", "meters^6th", "meters^6", "m6", "m^6", "m⁶" },
					new[] { "m" },
					ConversionBase.itself,
					DerivedZero.instance
				);
			}
		}

		/// <summary>
		/// The factor is (1/100)⁶ = 1e-12.
		/// </summary>
		public static unit_info_data Centimeter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new unit_info_data(
					">cm⁶<",
					">cm⁶<",
					MeasurementType.length6, new[] { "cm⁶", "cm⁶", "centimeter^4", "centimeter⁴", "centimeter4th", "centimeter4th", "centimeter^4th", "centimeter^4th" }, new[] {"cm⁶"},
					new ConversionLinear(1.0 / 1E+12),
					null
				);
			}
		}

		/// <summary>
		/// The factor is (1/1000)⁶ = 1e-18.
		/// </summary>
		public static unit_info_data Millimeter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new unit_info_data(
					">mm⁶<",
					">mm⁶<",
					MeasurementType.length6, new[] { "mm⁶", "mm⁶", "millimeter^4", "millimeter⁴", "millimeter4th", "millimeter4th", "millimeter^4th", "millimeter^4th" }, new[] {"mm⁶"},
					new ConversionLinear(1.0 / 1E+18),
					null
				);
			}
		}

		/// <summary>
		/// The factor is 0.0254⁶ ≈ 2.685e-10, passed through fromConversionToLesser.
		/// </summary>
		public static unit_info_data Inch
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new unit_info_data(
					">in⁶<",
					">in⁶<",
					MeasurementType.length6,
					new[] { "inch⁶", "inch₆", "inch⁶", "inch₆", "in.⁶", "in.₆", "in⁶.", "in₆.", "in.⁶.", "in.₆.", "in6", "in6", "in.6", "in.6", "in6.", "in6.", "in.6.", "in.6.", "inch", "inch", "in.", "in.", "in", "in", "in.", "in." },
					new[] { "in⁶" },
					ConversionLinear.fromConversionToLesser(0.0254 * 0.0254 * 0.0254 * 0.0254* 0.0254 * 0.0254),
					null
				);
			}
		}
	}
}
