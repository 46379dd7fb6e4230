using System;
using System.Collections.Generic;
using System.Linq;
using ixtaro.numerics;

namespace jalrofen.config
{
    /// <summary>The units the user sees, one for each measurement type.</summary>
    internal class LightweightUserUnitsFacade
    {
        private readonly Dictionary<MeasurementType, unit_info> units;

        private LightweightUserUnitsFacade(Dictionary<MeasurementType, unit_info> units)
        {
            this.units = units;
        }

        /// <summary>The reference unit of each measurement type (N, m, Pa, N·m, ...).</summary>
        public static LightweightUserUnitsFacade createDefaults() => new LightweightUserUnitsFacade(
            Units.measurementTypeToUnits
                .Where(type => type.Value.Count > 0)
                .ToDictionary(type => type.Key, type => type.Value.Values
                    .FirstOrDefault(unit => !unit.ReferenceConversion.hasValue(out var conversion) || conversion == 1, type.Value.Values.First())
                    .key));

        public LightweightUserUnitsFacade Clone() => new LightweightUserUnitsFacade(new Dictionary<MeasurementType, unit_info>(units));

        public unit_info unitInfo(MeasurementType type) => units[type];

        /// <summary>The units as text: each measurement type with its unit.</summary>
        public string serialize2() => string.Join(", ", units.Select(u => u.Key + ": " + u.Value.nameId));

        /// <summary>These units, with the given unit for its measurement type.</summary>
        public LightweightUserUnitsFacade withUnit(MeasurementType type, unit_info unit) => new LightweightUserUnitsFacade(new Dictionary<MeasurementType, unit_info>(units) { [type] = unit });

        /// <summary>A length given in inches, in the user's length units.</summary>
        public value_with_units inches(double value) => value_with_units.fromDouble(value, LengthUnits.Inch.key).convertTo(unitInfo(MeasurementType.length));

        /// <summary>Default dimensions of a new section, in the user's length units.</summary>
        public value_with_units height => inches(2);
        public value_with_units length => inches(0.5);
        public value_with_units thickness => inches(0.25);

        /// <summary>Converts <paramref name="value"/> with <paramref name="convert"/>.</summary>
        public R inter_convert<T, R>(T value, Func<T, R> convert) => convert(value);
    }

    internal static class LightweightUserUnitsFacadeExtensions
    {
    }
}
