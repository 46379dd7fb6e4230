/*
 * Declares an empty internal static class for shear limits, without members.
 */
using ixsavo.calculation;
using ixsavo.model.calculation;
using ixsavo.design.model.Loads;
using static frame.model.solver.limits;

namespace ixsavo.model.limitplots.vertical {
	internal static class ShearLimitYAxis {}
}
