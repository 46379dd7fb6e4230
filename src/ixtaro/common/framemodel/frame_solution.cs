/*
 * Carries the solver's result: one node_solution per input node and one beam_solution per input
 * beam, in input order.
 */
using System.Runtime.CompilerServices;

namespace ixtaro.frame.model;

using global::frame.model.solver;

struct frame_solution
{
	node_solution[] _nodes;
	beam_solution[] _beams;

	public node_solution[] nodes { get => _nodes; [MethodImpl(MethodImplOptions.NoInlining)] set => _nodes = value; }
	public beam_solution[] beams { get => _beams; [MethodImpl(MethodImplOptions.NoInlining)] set => _beams = value; }
}
