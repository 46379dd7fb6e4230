namespace ixtaro.numerics
{
    /// <summary>Values written with their units (0.0.inches()), and the helpers the input cells use on them.</summary>
    internal static class ValueWithUnitsShorthands
    {
        public static value_with_units inches(this double value) => value_with_units.fromDouble(value, LengthUnits.Inch.key);
        public static value_with_units ft(this double value) => value_with_units.fromDouble(value, LengthUnits.Foot.key);
        public static value_with_units lb(this double value) => value_with_units.fromDouble(value, ForceUnits.Pound.key);
        public static value_with_units rad(this double value) => value_with_units.fromDouble(value, AngleUnits.Radian.key);

        /// <summary>The value in the units of the reference when it is of the same kind, else as it is.</summary>
        public static value_with_units tryConvertToUnitsOf(this value_with_units value, value_with_units? reference) =>
            reference is value_with_units r && r.units.nameId != null && value.units.nameId != null && r.measurementType == value.measurementType ? value.convertTo(r.units) : value;

        public static bool IsZero(this value_with_units value) => value.value == 0;
        public static bool IsZero(this value_with_units? value) => value?.value == 0;
    }
}
