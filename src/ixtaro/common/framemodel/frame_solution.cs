using System.Runtime.CompilerServices;

namespace ixtaro.frame.model;

using global::frame.model.solver;

struct frame_solution
{
	node_solution[] _nodes;
	beam_solution[] _beams;

	public node_solution[] nodes { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	public beam_solution[] beams { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
}
