using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using frame.model.solver;
using ixtaro.numerics;

namespace ixtaro.frame.model;

#pragma warning restore CS8618

record beam_distributed_load : beam_load
{
	string _id;
	readonly NumericValue _magnitude;
	readonly NumericValue _magnitude2;
	readonly NumericValue _position;
	readonly NumericValue _position2;
	readonly NumericValue? _angle;

	public string id { [MethodImpl(MethodImplOptions.NoInlining)] set => _id = value; }

	public NumericValue magnitude { [MethodImpl(MethodImplOptions.NoInlining)] init { } }
	public NumericValue magnitude2 { [MethodImpl(MethodImplOptions.NoInlining)] init { } }

	public NumericValue position { [MethodImpl(MethodImplOptions.NoInlining)] init { } }
	public NumericValue position2 { [MethodImpl(MethodImplOptions.NoInlining)] init { } }

	public NumericValue? angle { [MethodImpl(MethodImplOptions.NoInlining)] init { } }

	public NumericValue valueY { [MethodImpl(MethodImplOptions.NoInlining)] get; }
	public NumericValue valueX { [MethodImpl(MethodImplOptions.NoInlining)] get; }
	public NumericValue valueY2 { [MethodImpl(MethodImplOptions.NoInlining)] get; }
	public NumericValue valueX2 { [MethodImpl(MethodImplOptions.NoInlining)] get; }
}

record beam_force_load : beam_load
{
	[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "old code")]
	string? _id;

	readonly NumericValue _magnitude;
	NumericValue _position;
	readonly NumericValue? _angle;
	NumericValue? _rawValueY;
	NumericValue? _rawValueX;

	public string id { [MethodImpl(MethodImplOptions.NoInlining)] set => _id = value; }

	public NumericValue magnitude { [MethodImpl(MethodImplOptions.NoInlining)] init { } }
	public NumericValue position { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

	public NumericValue? angle { [MethodImpl(MethodImplOptions.NoInlining)] init { } }

	public NumericValue? _valueY { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	public NumericValue? _valueX { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

	public NumericValue valueY { [MethodImpl(MethodImplOptions.NoInlining)] get; }
	public NumericValue valueX { [MethodImpl(MethodImplOptions.NoInlining)] get; }
}

record beam_moment_load : beam_load
{
	string _id;
	readonly NumericValue _magnitude;
	readonly NumericValue _position;
	
	public string id { [MethodImpl(MethodImplOptions.NoInlining)] set => _id = value; }

	public NumericValue magnitude { [MethodImpl(MethodImplOptions.NoInlining)] init { } }
	public NumericValue position { [MethodImpl(MethodImplOptions.NoInlining)] init { } }

}
