namespace ixtaro.numerics
{
    /// <summary>The stored form of a <see cref="value_with_units"/> in database records.</summary>
    internal struct value_with_units_dao
    {
    }
}
