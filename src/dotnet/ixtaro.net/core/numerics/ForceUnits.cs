/*
 * Describes eight force units with the newton as base, plus three RationalNumber constants that
 * other unit classes reuse. The constants are set once by static initializers, while the unit
 * getters build new objects on each call. KiloNewton builds a fresh Kilogram for its
 * ConversionToSymbols argument.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using ixtaro.numerics;

namespace ixtaro.numerics
{
	internal static class ForceUnits
	{
		/// <summary>
		/// 0.45359237 × 9.80665 ≈ 4.4482216, the product of KG_PER_POUND and NEWTONS_PER_KILOGRAM
		/// written out as literals.
		/// </summary>
		public static RationalNumber NEWTONS_PER_POUND { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get; } = new RationalNumber(0.45359237 * 9.80665);
		public static RationalNumber NEWTONS_PER_KILOGRAM { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get; } = new RationalNumber(9.80665);
		public static RationalNumber KG_PER_POUND { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get; } = new RationalNumber(0.45359237);
		
		public static unit_info_data[] All {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {				
				return new[] { 
					Newton,
					KiloNewton,
					Kilogram,
					Ton,
					Pound,
					Kip,
					ShortTon,
					LongTon
				};
			}
		}

		public static unit_info_data Newton { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return new unit_info_data(
					">N<",
					">N<",
					MeasurementType.force, 
					new[] { "newton" },
					new[] { "N" }, 
					ConversionBase.itself,
					DerivedZero.instance
				);
			}
		}

		public static unit_info_data KiloNewton { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {				
				return new unit_info_data(
					">kvN<",
					">kvN<",
					MeasurementType.force, 
					new[] { "kilo newton", "kilo-newton" }, 
					new[] { "kN" }, 
					new ConversionLinear(1000.0), 
					new ConversionToSymbols(ForceUnits.Kilogram)
				);
			}
		}

		/// <summary>
		/// Nine spelled-out names get "kg" appended by Concat; the factor is NEWTONS_PER_KILOGRAM.
		/// </summary>
		public static unit_info_data Kilogram { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {				
				return new unit_info_data(
					">kvmN<",
					">kvmN<",
					MeasurementType.force, new[] { "kilo gram-force", "kilo gram-forces", "kg-force", "kg force", "kgf", "kgforce", "kgforces", "kilogram-force", "kilogram-forces" }.Concat(new[] { "kg" }).ToArray(), new[] { "kgf" }, new ConversionLinear(NEWTONS_PER_KILOGRAM), 
					DerivedZero.instance
				);
			}
		}

		/// <summary>
		/// The factor is 1000 × 9.80665 = 9806.65.
		/// </summary>
		public static unit_info_data Ton { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {				
				return new unit_info_data(
					">kvt<",
					">kvt<",
					MeasurementType.force, new[] { "metric ton", "metric tonn", "metric tonne" }, new[] { "tf", "tonf", "t", "tonneforce", "tonneforces" }, new ConversionLinear(1000 * NEWTONS_PER_KILOGRAM), DerivedZero.instance
				);
			}
		}

		public static unit_info_data Pound { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {				
				return new unit_info_data(
					">lbf<",
					">lbf<",
					MeasurementType.force, new[] { "pound", "pound-force" }, new[] { "lb" }, new ConversionLinear(NEWTONS_PER_POUND), DerivedZero.instance
				);
			}
		}

		/// <summary>
		/// The factor is 1000 × NEWTONS_PER_POUND ≈ 4448.22.
		/// </summary>
		public static unit_info_data Kip { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {				
				return new unit_info_data(
					">kvlbf<",
					">kvlbf<",
					MeasurementType.force, new[] { "kip", "kips" }, new[] { "klb" }, new ConversionLinear(1000 * NEWTONS_PER_POUND), DerivedZero.instance
				);
			}
		}

		/// <summary>
		/// The factor is 2000 × NEWTONS_PER_POUND ≈ 8896.44.
		/// </summary>
		public static unit_info_data ShortTon { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {				
				return new unit_info_data(
					">kvsht<",
					">kvsht<",
					MeasurementType.force, new[] { "short ton" }, new string[0], new ConversionLinear(2000 * NEWTONS_PER_POUND), DerivedZero.instance
				);
			}
		}

		/// <summary>
		/// The factor is 2240 × NEWTONS_PER_POUND ≈ 9964.02.
		/// </summary>
		public static unit_info_data LongTon { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {				
				return new unit_info_data(
					">kvlt<",
					">kvlt<",
					MeasurementType.force, new[] { "long ton" }, new string[0], new ConversionLinear(2240 * NEWTONS_PER_POUND), DerivedZero.instance
				);
			}
		}
	}
}
