namespace ixtaro.numerics
{
    internal partial struct value_with_units
    {
        /// <summary>Takes the value of <paramref name="other"/>, expressed in the units this one shows.</summary>
        public void updateValue(value_with_units other) => value = convert(other, UserUnits);

        /// <summary>The value in these units (the reference units where none are given).</summary>
        public static value_with_units get(unit_info? units, double value) => fromDouble(value, units ?? default);
    }
}
