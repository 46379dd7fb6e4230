/*
 * Defines three kinds of beam load, distributed, point force and moment, and a helper that splits
 * a magnitude with an optional angle into a part across the beam (local y) and a part along it
 * (local x). The solver's fixed-end calculation reads the positions and the valueX/valueY
 * components, and valueX2/valueY2 for distributed loads. Cosine of the angle goes to y and sine to
 * x, so a zero or absent angle loads purely across. A force load can replace either component
 * outright through its raw overrides.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using frame.model.solver;
using ixtaro.numerics;

namespace ixtaro.frame.model;

#pragma warning restore CS8618

/// <summary>
/// The intensity varies linearly from magnitude at position to magnitude2 at position2, and one
/// angle applies to both ends. The solver integrates it with three Gauss points.
/// </summary>
record beam_distributed_load : beam_load
{
	string _id;
	readonly NumericValue _magnitude;
	readonly NumericValue _magnitude2;
	readonly NumericValue _position;
	readonly NumericValue _position2;
	readonly NumericValue? _angle;

	public string id { get => _id; [MethodImpl(MethodImplOptions.NoInlining)] set => _id = value; }

	public NumericValue magnitude { get => _magnitude; [MethodImpl(MethodImplOptions.NoInlining)] init => _magnitude = value; }
	public NumericValue magnitude2 { get => _magnitude2; [MethodImpl(MethodImplOptions.NoInlining)] init => _magnitude2 = value; }

	public NumericValue position { get => _position; [MethodImpl(MethodImplOptions.NoInlining)] init => _position = value; }
	public NumericValue position2 { get => _position2; [MethodImpl(MethodImplOptions.NoInlining)] init => _position2 = value; }

	public NumericValue? angle { get => _angle; [MethodImpl(MethodImplOptions.NoInlining)] init => _angle = value; }

	/// <summary>
	/// Each read recomputes the value from the stored magnitude and angle; nothing is cached.
	/// </summary>
	public NumericValue valueY { [MethodImpl(MethodImplOptions.NoInlining)] get => beam_load_components.across(_magnitude, _angle); }
	public NumericValue valueX { [MethodImpl(MethodImplOptions.NoInlining)] get => beam_load_components.along(_magnitude, _angle); }
	public NumericValue valueY2 { [MethodImpl(MethodImplOptions.NoInlining)] get => beam_load_components.across(_magnitude2, _angle); }
	public NumericValue valueX2 { [MethodImpl(MethodImplOptions.NoInlining)] get => beam_load_components.along(_magnitude2, _angle); }
}

/// <summary>
/// A concentrated force at position, given either as magnitude and angle or by direct component
/// overrides.
/// </summary>
record beam_force_load : beam_load
{
	[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "old code")]
	string? _id;

	readonly NumericValue _magnitude;
	NumericValue _position;
	readonly NumericValue? _angle;
	/// <summary>
	/// When non-null, these overrides take precedence over the component derived from magnitude and
	/// angle; null falls back to the derived value.
	/// </summary>
	NumericValue? _rawValueY;
	NumericValue? _rawValueX;

	public string id { get => _id; [MethodImpl(MethodImplOptions.NoInlining)] set => _id = value; }

	public NumericValue magnitude { get => _magnitude; [MethodImpl(MethodImplOptions.NoInlining)] init => _magnitude = value; }
	/// <summary>
	/// Unlike the other loads, position has a full setter, so it can change after construction.
	/// </summary>
	public NumericValue position { get => _position; [MethodImpl(MethodImplOptions.NoInlining)] set => _position = value; }

	public NumericValue? angle { get => _angle; [MethodImpl(MethodImplOptions.NoInlining)] init => _angle = value; }

	/// <summary>
	/// These are write-only; a value assigned here is read back only through valueY and valueX.
	/// </summary>
	public NumericValue? _valueY { [MethodImpl(MethodImplOptions.NoInlining)] set => _rawValueY = value; }
	public NumericValue? _valueX { [MethodImpl(MethodImplOptions.NoInlining)] set => _rawValueX = value; }

	public NumericValue valueY { [MethodImpl(MethodImplOptions.NoInlining)] get => _rawValueY ?? beam_load_components.across(_magnitude, _angle); }
	public NumericValue valueX { [MethodImpl(MethodImplOptions.NoInlining)] get => _rawValueX ?? beam_load_components.along(_magnitude, _angle); }
}

/// <summary>
/// A concentrated moment at position. The solver handles it as a point load whose force components
/// are zero.
/// </summary>
record beam_moment_load : beam_load
{
	string _id;
	readonly NumericValue _magnitude;
	readonly NumericValue _position;
	
	public string id { get => _id; [MethodImpl(MethodImplOptions.NoInlining)] set => _id = value; }

	public NumericValue magnitude { get => _magnitude; [MethodImpl(MethodImplOptions.NoInlining)] init => _magnitude = value; }
	public NumericValue position { get => _position; [MethodImpl(MethodImplOptions.NoInlining)] init => _position = value; }

}

/// A load without an angle acts across the beam (local y); its angle, in radians, turns it towards the beam's axis (local x).
static class beam_load_components
{
	/// <summary>
	/// For example, a magnitude of 10 with an angle of π/6 gives across = 10·cos(π/6) ≈ 8.66 and
	/// along = 10·sin(π/6) = 5.
	/// </summary>
	public static NumericValue across(NumericValue magnitude, NumericValue? angle) => scaled(magnitude, Math.Cos(angle?.value ?? 0));
	public static NumericValue along(NumericValue magnitude, NumericValue? angle) => scaled(magnitude, Math.Sin(angle?.value ?? 0));
	/// <summary>
	/// errorReference is scaled by the absolute value of the factor, so a negative cosine or sine
	/// flips the sign of the value but never makes errorReference negative.
	/// </summary>
	static NumericValue scaled(NumericValue value, double factor) => new(value.value * factor, value.errorReference * Math.Abs(factor));
}
