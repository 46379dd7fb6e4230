using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ixtaro.frame.model;
using ixtaro.numerics;

namespace ixtaro.frame.solver;

using global::frame.model.solver;
using nv = NumericValue;
using vector = NumericVector;
using ma = Matrix;

[SuppressMessage("ReSharper", "ParameterTypeCanBeEnumerable.Local")]
[SuppressMessage("Performance", "CA1859:Use concrete types when possible for improved performance", Justification = "<--OK>")]
internal class solver
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	static void addStiffnessOfBeam(in beam_input beam, in beam_solver_internal_state state, ref nv[][] stiffnessMatrix)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static void applyRestraintsOfNode(in frame_input model, ref NumericValue[][] stiffnessMatrix, in node node, in int nodeIndex, ref vector load)
	{
	}
}
