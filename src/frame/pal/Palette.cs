namespace frame.pal
{
    /// <summary>
    /// Holds no members; it only names a class in this namespace.
    /// </summary>
    static class Palette
    {
    }
}
