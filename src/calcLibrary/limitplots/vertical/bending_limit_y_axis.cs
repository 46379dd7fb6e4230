/*
 * Declares an empty internal static class, with no members or behaviour.
 */
using ixsavo.calculation;
using ixsavo.model.calculation;
using ixsavo.model.strength;
using static frame.model.solver.limits;

namespace ixsavo.model.limitplots.vertical {
	internal static class BendingLimitYAxis {}
}
