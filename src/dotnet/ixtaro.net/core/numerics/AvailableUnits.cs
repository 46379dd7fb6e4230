/*
 * A registry from each MeasurementType to its units keyed by symbol. It is built once, in the
 * constructor, from each unit class's All array and exposed through the static all instance.
 * ToDictionary and Add both throw on duplicate keys, so equal symbols within one type, or a type
 * added twice, make the type initializer fail. The two-key indexer returns an AvailableFamilyUnits
 * view over one type's units for a given family.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ixtaro.numerics;

namespace ixtaro.numerics
{
	internal class AvailableUnits : Dictionary<MeasurementType, Dictionary<unit_info, unit_info_data>>
	{
		private static readonly AvailableUnits _all = new AvailableUnits();

		public static AvailableUnits all
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _all; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AvailableUnits()
		{
			// The dimensionless entry is built by hand from the single Dimensionless unit.
			this.Add(MeasurementType.dimensionless, new Dictionary<unit_info, unit_info_data>{{DimensionlessUnits.Dimensionless.symbol, DimensionlessUnits.Dimensionless}});

			this.Add(MeasurementType.force, ForceUnits.All.ToDictionary<unit_info_data, unit_info, unit_info_data>(unit => unit.symbol, unit => unit));
			this.Add(MeasurementType.forceDensity, ForceDensityUnits.All.ToDictionary<unit_info_data, unit_info, unit_info_data>(unit => unit.symbol, unit => unit));
			this.Add(MeasurementType.inertia, InertiaUnits.All.ToDictionary<unit_info_data, unit_info, unit_info_data>(unit => unit.symbol, unit => unit));

			this.Add(MeasurementType.length, LengthUnits.All.ToDictionary<unit_info_data, unit_info, unit_info_data>(unit => unit.symbol, unit => unit));
			this.Add(MeasurementType.length6, Length6Units.All.ToDictionary<unit_info_data, unit_info, unit_info_data>(unit => unit.symbol, unit => unit));
			this.Add(MeasurementType.area, AreaUnits.All.ToDictionary<unit_info_data, unit_info, unit_info_data>(unit => unit.symbol, unit => unit));
			this.Add(MeasurementType.angle, AngleUnits.All.ToDictionary<unit_info_data, unit_info, unit_info_data>(unit => unit.symbol, unit => unit));
		}

		/// <summary>The units of one family offered for a measurement type.</summary>
		public AvailableFamilyUnits this[MeasurementType type, UnitFamily family]
		{
			get
			{
				// A type with no registered units gets an empty dictionary stored in this shared
				// instance, so later lookups of that type find it instead of failing.
				if (!TryGetValue(type, out var units))
				{
					this[type] = units = new Dictionary<unit_info, unit_info_data>();
				}
				return new AvailableFamilyUnits(units, family);
			}
		}
	}
}
