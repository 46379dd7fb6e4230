namespace ixtaro.numerics
{
    internal class NumericVector : global::jalrofen.vectors.AbstractVector<NumericValue>
    {
        public NumericVector(int count) : base(count)
        {
        }
    }
}
