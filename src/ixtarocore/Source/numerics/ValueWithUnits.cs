using System;
using jalrofen.app;
using jalrofen.config;

namespace ixtaro.numerics
{
    internal partial struct value_with_units
    {
        /// <summary>The value of <paramref name="from"/> in the units <paramref name="to"/>.</summary>
        public static double convert(value_with_units from, unit_info to)
        {
            if (from._units.nameId == null)
            {
                return from._cachedValueInUserUnits;
            }
            var toData = to.data!.Value;
            return from.ValueInDefaultUnits / (toData.ReferenceConversion.hasValue(out var conversion) ? (double)conversion : 1);
        }

        public static value_with_units fromDouble(double value, unit_info units) => new value_with_units { units = units, value = value };

        public static value_with_units get(unit_info units, double value) => fromDouble(value, units);

        public MeasurementType? measurementType => _units.measurementType;

        /// <summary>The value in <see cref="units"/>, whatever units it is shown in.</summary>
        public double value_canonical_units => convert(this, _units);

        public value_with_units convertTo(unit_info units)
        {
            var converted = this;
            converted.units = units;
            return converted;
        }

        public value_with_units Absolute()
        {
            var absolute = this;
            absolute._cachedValueInUserUnits = Math.Abs(_cachedValueInUserUnits);
            return absolute;
        }

        /// <summary>The value and its unit's symbol, as in "36ksi".</summary>
        public string toString() => value.ToString(System.Globalization.CultureInfo.InvariantCulture) + _units.name();

        /// <summary>The value in the user's units for its measurement type, with the unit's symbol.</summary>
        public string format(LightweightUserUnitsFacade units, number_display_formatting format)
        {
            var userUnits = units.unitInfo(_units.measurementType!.Value);
            return format.Format(convert(this, userUnits)) + " " + userUnits.data!.Value.Display;
        }
    }
}
