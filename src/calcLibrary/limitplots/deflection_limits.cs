/*
 * Declares an empty internal static class for deflection limits, with no members or behaviour.
 */
using ixsavo.calculation;
using ixsavo.model.calculation;
using ixsavo.model.strength;
using ixtaro.numerics;
using static frame.model.solver.limits;
using static ixsavo.model.unit.UnitManager;
using static ixsavo.model.unit.StandardUnits;
using ixsavo.model.solver;
using ixtaro.frame.solver;

namespace ixsavo.model.limitplots {
	internal static class DeflectionLimit {}
}
