using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace ixtaro.frame.model;

record node
{
	private readonly double _x, _y;
	private readonly bool _restraintX;
	private readonly bool _restraintY;
	private readonly bool _restraintZRotation;
	private readonly double? _fx;
	private readonly double? _fy;
	private readonly double? _momz;
	private readonly double? _settlementX;
	private readonly double? _settlementY;

	public double x { [MethodImpl(MethodImplOptions.NoInlining)] init { } }                
	public double y { [MethodImpl(MethodImplOptions.NoInlining)] init { } }
	public bool restraintX { [MethodImpl(MethodImplOptions.NoInlining)] init { } }
	public bool restraintY { [MethodImpl(MethodImplOptions.NoInlining)] init { } }
	public bool restraintZRotation { [MethodImpl(MethodImplOptions.NoInlining)] init { } }
	public double? fx { [MethodImpl(MethodImplOptions.NoInlining)] init { } }
	public double? fy { [MethodImpl(MethodImplOptions.NoInlining)] init { } }
	public double? momz { [MethodImpl(MethodImplOptions.NoInlining)] init { } }
	public double? settlementX { [MethodImpl(MethodImplOptions.NoInlining)] init { } }
	public double? settlementY { [MethodImpl(MethodImplOptions.NoInlining)] init { } }
}
