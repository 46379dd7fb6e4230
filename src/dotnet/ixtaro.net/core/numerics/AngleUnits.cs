/*
 * Describes the angle units radian and degree. Each getter builds a new unit_info_data on every
 * call, and All returns a new array of both. Both pass ConversionBase.unknown and null as their
 * last two arguments.
 */
using System.Runtime.CompilerServices;
using ixtaro.numerics;

namespace ixtaro.numerics
{
	internal static class AngleUnits
	{
		public static unit_info_data[] All
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new[]
				{
					Radian,
					Degree,
				};
			}
		}

		public static unit_info_data Radian
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new unit_info_data(
					">°rad<",
					">rad<",
					MeasurementType.angle,
					new[] { "radian", "rads" },
					new[] { "radians", "rad" },
					ConversionBase.unknown,
					null
				);
			}
		}

		public static unit_info_data Degree
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new unit_info_data(
					">°deg<",
					">°<",
					MeasurementType.angle,
					new[] { "degree", "˚", "°", "deg" },
					new[] { "degrees" },
					ConversionBase.unknown,
					null
				);
			}
		}
	}
}
