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

        public value_with_units convertTo(unit_info units)
        {
            var converted = this;
            converted.units = units;
            return converted;
        }
    }
}
