/*
 * Describes one frame node: its position, which of its three degrees of freedom (x, y, rotation)
 * are restrained, the loads applied directly to it, and its prescribed settlements.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace ixtaro.frame.model;

record node
{
	/// <summary>
	/// Beam length and direction come from the differences between the x and y coordinates of a
	/// beam's two nodes.
	/// </summary>
	private readonly double _x, _y;
	private readonly bool _restraintX;
	private readonly bool _restraintY;
	private readonly bool _restraintZRotation;
	/// <summary>
	/// The solver reads a null load as zero and adds each load to the node's entry in the global
	/// load vector.
	/// </summary>
	private readonly double? _fx;
	private readonly double? _fy;
	private readonly double? _momz;
	/// <summary>
	/// A settlement counts only when the matching restraint is set; the solver then fixes that
	/// displacement at the settlement, treating null as zero. Rotation has no settlement, so a
	/// restrained rotation is held at zero.
	/// </summary>
	private readonly double? _settlementX;
	private readonly double? _settlementY;

	public double x { get => _x; [MethodImpl(MethodImplOptions.NoInlining)] init => _x = value; }                
	public double y { get => _y; [MethodImpl(MethodImplOptions.NoInlining)] init => _y = value; }
	public bool restraintX { get => _restraintX; [MethodImpl(MethodImplOptions.NoInlining)] init => _restraintX = value; }
	public bool restraintY { get => _restraintY; [MethodImpl(MethodImplOptions.NoInlining)] init => _restraintY = value; }
	public bool restraintZRotation { get => _restraintZRotation; [MethodImpl(MethodImplOptions.NoInlining)] init => _restraintZRotation = value; }
	public double? fx { get => _fx; [MethodImpl(MethodImplOptions.NoInlining)] init => _fx = value; }
	public double? fy { get => _fy; [MethodImpl(MethodImplOptions.NoInlining)] init => _fy = value; }
	public double? momz { get => _momz; [MethodImpl(MethodImplOptions.NoInlining)] init => _momz = value; }
	public double? settlementX { get => _settlementX; [MethodImpl(MethodImplOptions.NoInlining)] init => _settlementX = value; }
	public double? settlementY { get => _settlementY; [MethodImpl(MethodImplOptions.NoInlining)] init => _settlementY = value; }
}
