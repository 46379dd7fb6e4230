namespace ixtaro.numerics
{
    /// <summary>From a value in the user's units back to the internal one (SI).</summary>
    internal class ReverseLightweightUserUnitsMapping
    {
        public double unit_value_to_internal(double value, unit_info units) => value_with_units.fromDouble(value, units).ValueInDefaultUnits;
    }

    /// <summary>The kind of quantity a value is, by its units: new values of that kind are made in them.</summary>
    internal struct quantity_kind
    {
        public unit_info units;
        public value_with_units buildwith(double number) => value_with_units.fromDouble(number, units);
    }

    internal partial struct value_with_units
    {
        /// <summary>The number, in the value's units, and the kind of quantity the value is.</summary>
        public double number => value;
        public quantity_kind kind => new quantity_kind { units = _units };
    }

    internal partial struct unit_info
    {
        /// <summary>An internal (SI) value as a number of these units.</summary>
        public double with_unit_value(double internalValue) => value_with_units.convert(value_with_units.fromDouble(internalValue, LengthUnits.Meter.key), this);
    }
}
