/*
 * Holds one node's results in global axes: the reactions fx, fy and mz, and the displacements dx,
 * dy and rz.
 */
using System.Runtime.CompilerServices;
using ixtaro.numerics;

namespace ixtaro.frame.model;

struct node_solution
{
	/// <summary>
	/// For a direction that is not restrained, the solver sets the reaction to zero. Otherwise the
	/// reaction is the unrestrained stiffness times the displacements, minus the assembled load at
	/// that degree of freedom.
	/// </summary>
	NumericValue _fx;
	NumericValue _fy;
	NumericValue _mz;

	NumericValue _dx;
	NumericValue _dy;
	NumericValue _rz;

	public NumericValue fx { get => _fx; [MethodImpl(MethodImplOptions.NoInlining)] set => _fx = value; }
	public NumericValue fy { get => _fy; [MethodImpl(MethodImplOptions.NoInlining)] set => _fy = value; }
	public NumericValue mz { get => _mz; [MethodImpl(MethodImplOptions.NoInlining)] set => _mz = value; }

	public NumericValue dx { get => _dx; [MethodImpl(MethodImplOptions.NoInlining)] set => _dx = value; }
	public NumericValue dy { get => _dy; [MethodImpl(MethodImplOptions.NoInlining)] set => _dy = value; }
	public NumericValue rz { get => _rz; [MethodImpl(MethodImplOptions.NoInlining)] set => _rz = value; }
}
