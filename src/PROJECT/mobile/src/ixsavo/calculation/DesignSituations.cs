using beamer.model.cross_section;
using jalrofen.app;
using jalrofen.numerics;
using aldador;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.equations;

namespace ixsavo.calculation;

internal static class DesignSituations
{
    private static readonly bool enableSituations;
}
