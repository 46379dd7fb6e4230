/*
 * Declares the static PlotSegments class, which has no members.
 */
using System.Runtime.CompilerServices;

using ixtaro.numerics;

using ixsavo.model.plots;
using ixsavo.plot.support;

namespace ixsavo.plots
{
    static class PlotSegments
    {
    }
}
