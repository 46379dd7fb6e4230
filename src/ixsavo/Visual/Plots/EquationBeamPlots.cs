/*
 * Declares the static EquationBeamPlots class, which has no members.
 */
using System.Runtime.CompilerServices;

using ixsavo.equations;
using ixsavo.model.equations;
using ixsavo.model.plots;

namespace ixsavo.plots
{
    static class EquationBeamPlots
    {
    }
}
