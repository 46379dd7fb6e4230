/*
 * Event name strings for user edits to section and material properties, safety factors, unbraced
 * length, density, allowable strengths, the deflection limit denominator and beam length and
 * angle.
 */
namespace ixsavo.view.app
{
	static class DeflectionEvents
	{
		/// <summary>
		/// Being const, each string is compiled into the code that uses it, so a changed value only
		/// reaches callers after they are rebuilt; all share the user- prefix.
		/// </summary>
		public const string
			moment_of_inertia = "user-moment-of-inertia",
			area = "user-area",
			elastic_modulus = "user-elastic-modulus",
			shear_modulus = "user-shear-modulus",
			flexure_safety_factor = "user-flexure-safety-factor",
			tension_yielding_safety_factor = "user-tension-yielding-safety-factor",
			tension_rupture_safety_factor = "user-tension-rupture-safety-factor",
			compression_safety_factor = "user-compression-safety-factor",
			shear_safety_factor = "user-shear-safety-factor",
			max_unbraced_length = "user-max-unbraced-length",
			density = "user-density",
			allowable_strength = "user-allowable-strength",
			allowable_negative_bending_strength = "user-allowable-negative-bending-strength",
			allowable_strength_shear = "user-allowable-strength-shear",
			deflection_limit_denominator = "user-deflection-limit-denominator",
			beam_length = "user-beam-length",
			beam_angle = "user-beam-angle";
	}
}
