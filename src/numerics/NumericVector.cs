namespace jalrofen.numerics
{
    internal class NumericVector : jalrofen.vectors.AbstractVector<NumericValue>
    {
    }
}
