/*
 * Describes the one dimensionless unit: "-" as both of its first two strings, the names "number"
 * and "ratio", and the base conversion. AvailableUnits registers it directly.
 */
using System.Runtime.CompilerServices;
using ixtaro.numerics;

namespace ixtaro.numerics
{
	internal static class DimensionlessUnits
	{
		public static unit_info_data[] All
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new[]
				{
					Dimensionless,
				};
			}
		}

		public static unit_info_data Dimensionless
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new unit_info_data(
					"-",
					"-",
					MeasurementType.dimensionless,
					new[] { "number", "ratio" },
					new string[0],
					ConversionBase.itself,
					DerivedZero.instance
				);
			}
		}
	}
}
