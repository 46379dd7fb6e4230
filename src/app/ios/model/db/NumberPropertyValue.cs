namespace beamer.model.db
{
    /// <summary>A number a section table holds for a shape, with its units.</summary>
    struct NumberPropertyValue
    {
        public ixtaro.numerics.value_with_units value;
    }
}
