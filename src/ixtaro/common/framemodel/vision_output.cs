/*
 * Declares a struct whose only readable member is internalForces, an array giving the axial force,
 * shear and moment at points along a beam.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ixtaro.numerics;
using ixsavo.calculation;
using ixsavo.model.solver;
using static System.FormattableString;
using static ixsavo.model.solver.view_output_flags;

namespace ixtaro.frame.model;

using global::jalrofen.vectors;

/// <summary>
/// As a struct holding an array, every copy shares the same internalForces array, so a change to
/// one element through any copy shows in all of them.
/// </summary>
struct editor_beam_plots
{
	Vector _deflectionY;
	public Vector deflectionX { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	Vector _deflectionX;
	public Vector deflectionY { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	view_output_flags _outputFlags;

	public view_output_flags outputFlags { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	public beam_analysis_multi_case_results analysis { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	beam_analysis_multi_case_results _analysis;

	/// <summary>The beam's internal forces (SI: N, N, N·m) at points along it, by their distance from its start.</summary>
	public (double position, double axial, double shear, double moment)[] internalForces { get; set; }
}
