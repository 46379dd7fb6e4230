/*
 * Describes five force-per-length units, with newton per meter as the base
 * (ConversionBase.itself). The other factors come from constants in ForceUnits and LengthUnits or
 * from literals, and each getter returns a new object per call.
 */
using System.Runtime.CompilerServices;
using ixtaro.numerics;

namespace ixtaro.numerics
{
	internal static class ForceDensityUnits
	{
		public static unit_info_data[] All
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new[]
				{
					NewtonPerMeter,
					KiloNewtonPerMeter,
					KilogramPerMeter,
					PoundPerFoot,
					KipPerFoot,
				};
			}
		}

		public static unit_info_data NewtonPerMeter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new unit_info_data(
					">N/m<",
					">N/m<",
					MeasurementType.forceDensity,
					new[] { "newton per meter" },
					new[] { "N/m" },
					ConversionBase.itself,
					DerivedZero.instance
				);
			}
		}

		public static unit_info_data KiloNewtonPerMeter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new unit_info_data(
					">kN/m<",
					">kN/m<",
					MeasurementType.forceDensity,
					new[] { "kilo newton per meter" },
					new[] { "kN/m" },
					new ConversionLinear(1000.0),
					null
				);
			}
		}

		/// <summary>
		/// The factor is NEWTONS_PER_KILOGRAM, 9.80665.
		/// </summary>
		public static unit_info_data KilogramPerMeter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new unit_info_data(
					">kg/m<",
					">kg/m<",
					MeasurementType.forceDensity,
					new[] { "kilogram per meter" },
					new[] { "kg/m" },
					ConversionLinear.fromLesserToConversion(ForceUnits.NEWTONS_PER_KILOGRAM),
					null 
				);
			}
		}

		/// <summary>
		/// 4.4482216 matches ForceUnits.NEWTONS_PER_POUND (0.45359237 × 9.80665 ≈ 4.44822162) to
		/// seven decimals, and 12 × METERS_PER_INCH is 0.3048, giving about 14.594.
		/// </summary>
		public static unit_info_data PoundPerFoot
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new unit_info_data(
					">lb/ft<",
					">lb/ft<",
					MeasurementType.forceDensity,
					new[] { "pound per foot", "pounds per foot", "lbs/ft", "lbs per foot" },
					new string[0],
					new ConversionLinear(4.4482216 / (12 * LengthUnits.METERS_PER_INCH)),
					null 
				);
			}
		}

		/// <summary>
		/// This is PoundPerFoot scaled by 1000: 4448.2216 / 0.3048 ≈ 14593.9.
		/// </summary>
		public static unit_info_data KipPerFoot
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new unit_info_data(
					">kip/ft<",
					">kip/ft<",
					MeasurementType.forceDensity,
					new[] { "kip per foot", "kips per foot", "kips/ft", "kips per foot" },
					new string[0],
					new ConversionLinear(4448.2216 / (12 * LengthUnits.METERS_PER_INCH)),
					null 
					);
			}
		}
	}
}
