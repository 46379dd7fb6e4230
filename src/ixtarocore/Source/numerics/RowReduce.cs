namespace jalrofen.numerics.math
{
    internal static class RowReduce
    {
    }
}
