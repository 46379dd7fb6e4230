/*
 * Declares an empty internal static class for flexure limits, with no members.
 */
using ixtaro.numerics;
using ixsavo.calculation;
using ixsavo.model.calculation;
using ixsavo.model.strength;
using static frame.model.solver.limits;
using static ixsavo.model.unit.StandardUnits;

namespace ixsavo.model.limitplots {
	internal static class FlexureLimit {}
}
