/*
 * Declares the static class LegacyEquations, which has no members.
 */
using beamer.crosssection;
using beamer.model.beam;

using ixtaro.numerics;

using static beamer.equations.EquationContext;
using static ixtaro.numerics.NumericValue;

namespace ixsavo.equations
{
    static class LegacyEquations
    {
    }
}
