namespace jalrofen.math.std
{
    /// <summary>The standard math functions (files name it through `using math = jalrofen.math.std.math`).</summary>
    static class math
    {
    }
}
