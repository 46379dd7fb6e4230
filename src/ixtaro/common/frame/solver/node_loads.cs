using ixtaro.numerics;
using System.Runtime.CompilerServices;

namespace ixtaro.frame.solver;

using NV = NumericValue;

struct node_loads
{
	NumericVector _localApplied, _localDisplacement, _localTotal;
	NumericVector _globalApplied, _globalDisplacement, _globalTotal, _globalReactions;

	public NumericVector localApplied { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	public NumericVector localDisplacement { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	public NumericVector localTotal { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

	public NumericVector globalApplied { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	public NumericVector globalDisplacement { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	public NumericVector globalTotal { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	public NumericVector globalReactions { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
}
