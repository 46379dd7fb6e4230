namespace beamer.model.shape
{
    /// <summary>Axes of symmetry of a shape: both, one, or none.</summary>
    enum symmetry
    {
        @double,
        single,
        none
    }
}
