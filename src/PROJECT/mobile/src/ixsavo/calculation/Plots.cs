using beamer.model.forces;
using jalrofen.app;
using jalrofen.numerics;
using ixsavo.model.design.loads;
using ixsavo.model.plots;
using ixsavo.model.forces;

namespace ixsavo.calculation;

internal static class Plots
{
}
