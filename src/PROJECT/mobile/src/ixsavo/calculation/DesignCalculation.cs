using beamer.model.forces;
using jalrofen.config;
using jalrofen.numerics;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.equations;
using ixsavo.model.plots;
using ixsavo.model.solver;
using beamer.model.settings;
using jalrofen.app;
using ixsavo.view.design.tip;

namespace ixsavo.calculation;

internal static class DesignCalculation
{
    internal static readonly int DEFAULT_GRID_SIZE;
    internal static readonly int FAST_GRID_SIZE;
    private const int CROSS_SECTION_VERTICAL_GRID_SIZE = 600;
    private const int FAST_CROSS_SECTION_VERTICAL_GRID_SIZE = 20;
}
