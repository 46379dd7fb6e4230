/*
 * Holds a node's load vectors as plain data: applied, displacement and total loads, each in local
 * and in global axes, plus the global reactions. Nothing here computes these vectors or keeps them
 * consistent with one another.
 */
using ixtaro.numerics;
using System.Runtime.CompilerServices;

namespace ixtaro.frame.solver;

using NV = NumericValue;

/// <summary>
/// Because this is a struct, assignment copies it, so setting a property on a copy leaves the
/// original unchanged.
/// </summary>
struct node_loads
{
	NumericVector _localApplied, _localDisplacement, _localTotal;
	/// <summary>
	/// Reactions are kept only in global axes and have no local counterpart.
	/// </summary>
	NumericVector _globalApplied, _globalDisplacement, _globalTotal, _globalReactions;

	public NumericVector localApplied { get => _localApplied; [MethodImpl(MethodImplOptions.NoInlining)] set => _localApplied = value; }
	public NumericVector localDisplacement { get => _localDisplacement; [MethodImpl(MethodImplOptions.NoInlining)] set => _localDisplacement = value; }
	public NumericVector localTotal { get => _localTotal; [MethodImpl(MethodImplOptions.NoInlining)] set => _localTotal = value; }

	public NumericVector globalApplied { get => _globalApplied; [MethodImpl(MethodImplOptions.NoInlining)] set => _globalApplied = value; }
	public NumericVector globalDisplacement { get => _globalDisplacement; [MethodImpl(MethodImplOptions.NoInlining)] set => _globalDisplacement = value; }
	public NumericVector globalTotal { get => _globalTotal; [MethodImpl(MethodImplOptions.NoInlining)] set => _globalTotal = value; }
	public NumericVector globalReactions { get => _globalReactions; [MethodImpl(MethodImplOptions.NoInlining)] set => _globalReactions = value; }
}
