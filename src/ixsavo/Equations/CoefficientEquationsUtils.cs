using beamer.model.crosssection;
using ixtaro.numerics;

namespace ixsavo.equations
{
    static class CoefficientEquationsUtils
    {
        public static NumericVector zeroes { get; } = new(0);
    }
}
