using jalrofen.app;
using jalrofen.config.units;
using jalrofen.model.artifacts;
using ixtaro.numerics;
using ixsavo;
using ixsavo.model.analysis.curves;
using ixsavo.model.appresult;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.design.state;
using ixsavo.model.solver;

namespace ixsavo.analysis
{
    /// <summary>
    /// cross-section, material and beam driven analysis
    /// </summary>
    internal static class BeamAnalysis
    {
    }
}
