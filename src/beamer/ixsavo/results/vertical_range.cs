namespace ixsavo.model.calculation
{
    /// <summary>
    /// The range of the cross-section's depth that the vertical ruler selects.
    /// </summary>
    internal struct vertical_range
    {
        public (double min, double max)? MinMax;
    }
}
