namespace ixsavo.model.calculation
{
    /// <summary>
    /// Where the pointer (ruler) stands along the beam's diagrams.
    /// </summary>
    internal struct horizontal_pointer_results
    {
        public double x;
        public double positionAlongGraph_0_1;
        /// <summary>The ratio of the value at the pointer to its limit, where the diagram has one.</summary>
        public double? limit_check_value;
    }
}
