namespace ixtaro.numerics
{
    /// <summary>From a value in the user's units back to the internal one (SI).</summary>
    internal class ReverseLightweightUserUnitsMapping
    {
        public double unit_value_to_internal(double value, unit_info units) => value_with_units.fromDouble(value, units).ValueInDefaultUnits;
    }
}
