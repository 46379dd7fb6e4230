using beamer.model.crosssection;
using ixtaro.numerics;

namespace ixsavo.equations
{
    static class CoefficientEquationsUtils
    {
        /// <summary>
        /// One shared instance. NumericVector's indexer is writable, so writing into this vector
        /// would change it for every user.
        /// </summary>
        public static NumericVector zeroes { get; } = new(0);

        /// <summary>Polynomial coefficients, lowest power first, padded to the equations' number of coefficients.</summary>
        public static NumericVector coefficients(params double[] c)
        {
            // Values beyond the slot count are dropped and missing ones become 0, so
            // coefficients(3, 2) gives 3, 2, 0, 0 and so on. The longest caller passes six terms,
            // so the count must be at least six or the highest terms are lost.
            var v = new NumericVector(ixsavo.model.equations.coefficient_equations.NUMBER_OF_COEFFICIENTS);
            for (var k = 0; k < v.Count; k++) v[k] = new NumericValue(k < c.Length ? c[k] : 0, 0);
            return v;
        }

        /// <summary>The polynomial's value at <paramref name="x"/> (measured from its left end).</summary>
        public static double valueAt(NumericVector c, double x)
        {
            var sum = 0.0;
            // Horner's rule from the highest power down. For example, 1, 2, 3 at x = 2 gives (3*2
            // + 2)*2 + 1 = 17. An empty vector gives 0.
            for (var k = c.Count - 1; k >= 0; k--) sum = sum * x + c[k].value;
            return sum;
        }
    }
}
