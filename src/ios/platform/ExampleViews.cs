namespace ixsavo.view.forms.samples
{
    /// <summary>
    /// Holds no members; it only names a class in this namespace.
    /// </summary>
    static class ExampleViews
    {
    }
}
