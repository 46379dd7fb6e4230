/*
 * Declares the internal static class MultiSpanBeamOutput in the solver adapter namespace, with no
 * members.
 */
namespace ixtaro.ixsavo.solver.adapter
{
	internal static class MultiSpanBeamOutput
	{
	}
}
