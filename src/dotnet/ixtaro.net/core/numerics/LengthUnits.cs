/*
 * Describes six length units with the meter as base, plus the METERS_PER_FOOT (0.3048) and
 * METERS_PER_INCH (0.0254) constants that ForceDensityUnits also uses. Meter, centimeter and
 * millimeter reuse the names of their Length6Units counterparts with "new length" appended. Those
 * three and the inch pass the matching Length6Units object as an eighth argument; foot and yard
 * pass none. Each getter builds new objects, including the Length6Units ones it reads.
 */
using System.Linq;
using System.Runtime.CompilerServices;

namespace ixtaro.numerics
{
	internal static class LengthUnits
	{
		public static RationalNumber METERS_PER_FOOT { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get; } = new RationalNumber(0.0254 * 12);
		public static RationalNumber METERS_PER_INCH { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get; } = new RationalNumber(0.0254);
		
		public static unit_info_data[] All {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {				
				return new[] { 
					Meter,
					Centimeter,
					Millimeter,
					Foot,
					Inch,
					Yard,
				};
			}
		}

		/// <summary>
		/// Length6Units.Meter is built twice here, once for its names and once as the last
		/// argument.
		/// </summary>
		public static unit_info_data Meter { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return new unit_info_data(
					">m<",
					">m<",
					MeasurementType.length,
					 Length6Units.Meter.names.Concat(new[] {"new length"}).ToArray(),
					 new [] {"m"},
					ConversionBase.itself,
					DerivedZero.instance,
					Length6Units.Meter
				);
			}
		}

		public static unit_info_data Centimeter { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {				
				return new unit_info_data(
					">cm<",
					">cm<",
					MeasurementType.length,
					 Length6Units.Centimeter.names.Concat(new[] {"new length"}).ToArray(),
					 new [] {"cm"},
					new ConversionLinear(1.0 / 100.0),
					null,
					Length6Units.Centimeter
				);
			}
		}

		public static unit_info_data Millimeter { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return new unit_info_data(
					">mm<",
					">mm<",
					MeasurementType.length,
					 Length6Units.Millimeter.names.Concat(new[] {"new length"}).ToArray(),
					 new [] {"mm"},
					new ConversionLinear(1.0 / 1000.0),
					null,
					Length6Units.Millimeter
				);
			}
		}

		/// <summary>
		/// Foot uses the six-argument form of the constructor, omitting the last two arguments that
		/// the other units pass.
		/// </summary>
		public static unit_info_data Foot { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {				
				return new unit_info_data(
					">ft<",
					">ft<",
					MeasurementType.length, new[] { "foot", "feet" }, new[] { "ft" }, ConversionLinear.fromLesserToConversion(METERS_PER_FOOT)
				);
			}
		}

		public static unit_info_data Inch { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {				
				return new unit_info_data(
					">in<",
					">in<",
					MeasurementType.length, new[] { "inch", "aa", "in.", "in." }, new[] { "in" }, ConversionLinear.fromLesserToConversion(METERS_PER_INCH),
					null,
					Length6Units.Inch
				);
			}
		}

		/// <summary>
		/// The factor is 0.3048 × 3 = 0.9144.
		/// </summary>
		public static unit_info_data Yard { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {				
				return new unit_info_data(
					">yrd<",
					">yrd<",
					MeasurementType.length,
					new[] { "yard", "yards" },
					new[] { "yd" },
					ConversionLinear.fromLesserToConversion(METERS_PER_FOOT * 3),
					null
				);
			}
		}
	}
}
