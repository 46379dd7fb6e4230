/*
 * Declares a record of a beam's stiffness, spring and rotation matrices, local loads and
 * displacement forces, and an empty class.
 */
using System.Collections.Immutable;
using ixsavo.model.connections;
using ixtaro.numerics;

namespace ixtaro.frame.solver {
	internal record beam_solver_internal_state(NumericValue[][] stiffnessMatrix, NumericValue[][] springMatrix, NumericValue[][] rotationMatrix, NumericValue[] localAppliedLoads, NumericVector displacementForces) {}

	internal static class beam_displacement_calculation {}
}
