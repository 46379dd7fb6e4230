namespace jalrofen.numerics
{
    internal static class NumericValueExtensions
    {
    }
}
