namespace ixtaro.numerics
{
    /// <summary>
    /// Valid() is false whenever the maximum is infinite or NaN, since double.IsFinite rejects
    /// both.
    /// </summary>
    internal class NumericVector : global::jalrofen.vectors.AbstractVector<NumericValue>
    {
        public NumericVector(int count) : base(count)
        {
        }

        /// <summary>Whether the vector holds a value to plot.</summary>
        public bool Valid() => double.IsFinite(ContinuousVector.Max(this));
    }
}
