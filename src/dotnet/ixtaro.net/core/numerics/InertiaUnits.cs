/*
 * Describes five units for MeasurementType.inertia, with m⁴ as the base; each factor is the fourth
 * power of the length ratio, and each getter builds a new object per call.
 */
using System.Runtime.CompilerServices;
using ixtaro.numerics;

namespace ixtaro.numerics
{
	internal static class InertiaUnits
	{
		public static unit_info_data[] All {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {				
				return new[] { 
					Meter,
					Centimeter,
					Millimeter,
					Inch,
					Foot
				};
			}
		}

		public static unit_info_data Meter { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {				
				return new unit_info_data(
					">m₄<",
					">m⁴<",
					MeasurementType.inertia,
					new[] { "meter to the 4th", "meter to the fourth", "meters to the fourth", "meters to the 4th", "meter^4", "meter^4th", "meters^4th", "meters^4", "m4", "m^4", "m⁴" },
					new[] { "m⁴", },
					ConversionBase.itself,
					DerivedZero.instance
				);
			}
		}

		/// <summary>
		/// The factor is (1/100)⁴ = 1e-8.
		/// </summary>
		public static unit_info_data Centimeter { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {				
				return new unit_info_data(
					">cm₄<",
					">cm⁴<",
					MeasurementType.inertia,
					new[] { "cm₄", "cm⁴" },
					new[] { "cm⁴" },
					new ConversionLinear(1.0 / 1E+8),
					null
				);
			}
		}

		/// <summary>
		/// The factor is (1/1000)⁴ = 1e-12.
		/// </summary>
		public static unit_info_data Millimeter { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {				
				return new unit_info_data(
					">mm₄<",
					">mm⁴<",
					MeasurementType.inertia,
					new[] { "mm⁴", "mm⁴" },
					new[] { "mm⁴" },
					new ConversionLinear(1.0 / 1E+12),
					null
				);
			}
		}

		/// <summary>
		/// 0.0254⁴ ≈ 4.1623e-7, passed through fromConversionToLesser like the area inch.
		/// </summary>
		public static unit_info_data Inch { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {				
				return new unit_info_data(
					">in₄<",
					">in₄<",
					MeasurementType.inertia,
					new[] { "in₄", "in⁴", "inch₄", "inch⁴", "in.₄", "in.⁴", "in₄.", "in⁴.", "in.⁴.", "in.₄.", "inch4", "inch4", "in.4", "in.4", "in4.", "in4.", "in.4.", "in.4." }, new[] { "in⁴", "inch⁴" },
					ConversionLinear.fromConversionToLesser(0.0254 * 0.0254 * 0.0254 * 0.0254),
					null
				);
			}
		}

		/// <summary>
		/// 0.09290304² = 0.3048⁴ ≈ 0.0086310. The names again come from quickMatches("foot").
		/// </summary>
		public static unit_info_data Foot { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {				
				return new unit_info_data(
					">ft₄<",
					">ft₄<",
					MeasurementType.inertia, new ConversionLinear(0.0254 * 12).quickMatches("foot"), new[] { "ft4", "ft4", "ft^4", "ft^4", "ft⁴", "ft⁴" },
					ConversionLinear.fromLesserToConversion(0.09290304 * 0.09290304),
					null
				);
			}
		}
	}
}
