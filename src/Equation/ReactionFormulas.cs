/*
 * Declares a static class whose only member is a private numeric property, named _, that starts as
 * NaN.
 */
using beamer.model.material;
using beamer.model.math;
using ixtaro.numerics;
using ixsavo.framebeam;
using ixsavo.model.equations;
using ixsavo.model.load;
using static ixtaro.platform.Log;

namespace ixsavo.equations
{
    static class ReactionFormulas
    {
        private static NumericValue _ { get; } = NumericValue.NaN;
    }
}
