using beamer.model.calculation;
using beamer.model.forces;
using beamer.model.geometry;
using jalrofen.app;
using jalrofen.config;
using jalrofen.numerics;
using ixsavo.model.calculation;
using ixsavo.model.design.loads;
using ixsavo.model.design.support;
using ixsavo.model.equations;
using ixsavo.model.solver;
using static ixsavo.model.calculation.minimal_beam_setup_modelExtensions;
using static jalrofen.numerics.NumericValueExtensions;


namespace ixsavo.calculation;

internal static class BeamSolverModelAdapter
{
}
