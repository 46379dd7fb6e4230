namespace ixtaro.numerics
{
    internal static class ContinuousVector
    {
        /// <summary>The vector's largest finite value (NaN when it has none).</summary>
        public static double Max(NumericVector v)
        {
            var max = double.NaN;
            for (var i = 0; i < v.Count; i++)
                if (double.IsFinite(v[i].value) && !(v[i].value <= max)) max = v[i].value;
            return max;
        }
    }
}
