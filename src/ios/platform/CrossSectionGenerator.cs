namespace ixsavo.view.crosssections.generator
{
    /// <summary>
    /// Holds no members; it only names a class in this namespace.
    /// </summary>
    static class CrossSectionGenerator
    {
    }
}
