using System.Runtime.CompilerServices;
using ixtaro.numerics;

namespace ixtaro.frame.model;

struct node_solution
{
	NumericValue _fx;
	NumericValue _fy;
	NumericValue _mz;

	NumericValue _dx;
	NumericValue _dy;
	NumericValue _rz;

	public NumericValue fx { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	public NumericValue fy { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	public NumericValue mz { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

	public NumericValue dx { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	public NumericValue dy { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	public NumericValue rz { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
}
