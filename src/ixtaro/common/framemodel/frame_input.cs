/*
 * Holds a frame's nodes, its beams and the loads for each beam; the solver pairs loads[b] with
 * beams[b].
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using frame.model.solver;

namespace ixtaro.frame.model;

record frame_input
{
	private readonly node[] _nodes;
	private readonly beam_input[] _beams;
	private readonly beam_load[][] _loads;

	/// <summary>
	/// On init, each node and beam is copied with a with-expression into a new array, so later
	/// replacing an element in the caller's array does not reach this record. Loads are stored
	/// exactly as given.
	/// </summary>
	public node[] nodes { get => _nodes; init => _nodes = value.Select(n => n with { }).ToArray(); }
	public beam_input[] beams { get => _beams; init => _beams = value.Select(b => b with { }).ToArray(); }
	public beam_load[][] loads { get => _loads; [MethodImpl(MethodImplOptions.NoInlining)] init => _loads = value; }
}
