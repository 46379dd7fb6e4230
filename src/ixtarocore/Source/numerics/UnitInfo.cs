/*
 * Makes two unit_info values equal when their nameId matches, and lets a unit report its family
 * and measurement type from its data.
 */
using System;
using System.Collections.Generic;

namespace ixtaro.numerics
{
    internal partial struct unit_info : IEquatable<unit_info>
    {
        static Dictionary<unit_info, unit_info_data> MeasurementDataLookup => Units.equalityLookup;

        static Dictionary<string, unit_info_data> nameIdLookup => Units.nameIdLookup;

        public (UnitFamily family, MeasurementType? type)? getFamilyAndType()
        {
            // Null unless the unit has data with a family; the measurement type inside may still
            // be null.
            if (data is { Family: { } family } found)
            {
                return (family, found.measurementType);
            }
            return null;
        }

        /// <summary>The symbol the unit is shown with.</summary>
        public string name() => data?.Display ?? nameId;

        /// <summary>A value in these units, as in <c>1 % foot</c>.</summary>
        public static value_with_units operator %(double value, unit_info units) => value_with_units.fromDouble(value, units);

        public bool Equals(unit_info other) => nameId == other.nameId;

        public override bool Equals(object obj) => obj is unit_info other && Equals(other);

        /// <summary>
        /// A null nameId hashes to 0 and equals any other null nameId, so all nameless units act as
        /// one key.
        /// </summary>
        public override int GetHashCode() => nameId?.GetHashCode() ?? 0;
    }
}
