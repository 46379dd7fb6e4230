using jalrofen.vectors;
using System;
using beamer.model.db;
using ixsavo.model.calculation;
using ixsavo.model.strength;
using ixsavo.steelaisc.flexure;
using static ixsavo.model.strength.strength_result;

namespace ixsavo.steelaisc
{
	static class Flexure
	{
		/// <summary>
		/// Ω is 1.67 and φ is 0.9. Callers pass φ or 1/Ω as the factor, for example 1/1.67 ≈ 0.599.
		/// </summary>
		public const double
			SAFETY_FACTOR = 1.67,
			RESISTANCE_FACTOR = 0.9;

		/// <summary>
		/// The available flexural strength of each limit state (N·m): F2 yielding and lateral-torsional buckling and F3 flange
		/// local buckling for I-shapes about their major axis (Lb unbraced length, Cb moment gradient factor); F6 yielding for
		/// I-shapes and channels about their minor axis; F11 yielding for other shapes with a plastic modulus, F12 first yield
		/// for those without. <paramref name="factor"/> is φ (LRFD) or 1/Ω (ASD).
		/// </summary>
		public static flexure_strength strength(section_properties s, double Lb, double Cb, double factor)
		{
			var (E, Fy) = (s.elastic_modulus_E, s.yield_stress_Fy ?? 0);
			var na = new strength_result { notApplicable = true };
			var none = new flexure_strength
			{
				yielding = na, lateralTorsionalBuckling = na, localBuckling = na, flangeLocalBuckling = na, compressionFlangeLocalBuckling = na,
				webLocalBuckling = na, compressionStemLocalBuckling = na, compressionFlangeYielding = na, tensionFlangeYielding = na, legLocalBuckling = na,
			};
			// A missing yield stress counts as 0, and then no limit state applies at all.
			if (Fy <= 0) return none;
			if (s.type == SectionTypes.i_beam && s.loadedAboutMajorAxis)
			{
				// For example, Fy 345 MPa and Zx 1.0e-3 m³ give Mp = 345 kN·m. My = 0.7 Fy Sx is
				// the lower end that both interpolations below use.
				var (Mp, Sx, My) = (Fy * s.plastic_modulus_Zx, s.elastic_section_modulus_Sx, 0.7 * Fy * s.elastic_section_modulus_Sx);
				var (h0, J, Cw) = (s.distance_between_flange_centroids_h0 ?? 0, s.torsional_constant_J ?? 0, s.warping_constant_C_w ?? 0);
				var rts = Math.Sqrt(Math.Sqrt(s.inertia_Iy * Cw) / Sx);
				var Lp = 1.76 * s.radius_of_gyration_r_yy * Math.Sqrt(E / Fy);
				var jc = J / (Sx * h0);
				var Lr = 1.95 * rts * E / (0.7 * Fy) * Math.Sqrt(jc + Math.Sqrt(jc * jc + 6.76 * Math.Pow(0.7 * Fy / E, 2)));
				// Null when Lb ≤ Lp, where only yielding applies. Up to Lr the moment falls
				// linearly from Mp to My, times Cb. Past Lr the elastic value applies. Both are
				// capped at Mp.
				double? ltb = Lb <= Lp ? null : Math.Min(Mp, Lb <= Lr
					? Cb * (Mp - (Mp - My) * (Lb - Lp) / (Lr - Lp))
					: Cb * Math.PI * Math.PI * E / Math.Pow(Lb / rts, 2) * Math.Sqrt(1 + 0.078 * jc * Math.Pow(Lb / rts, 2)) * Sx);
				// The fallback tf of 1 keeps λ finite when flange thickness is absent. λp =
				// 0.38√(E/Fy) and λr = √(E/Fy).
				var (lambda, lp, lr) = ((s.full_flange_width_bf ?? 0) / (2 * (s.flange_thickness_tf ?? 1)), 0.38 * Math.Sqrt(E / Fy), Math.Sqrt(E / Fy));
				// For example, h/tw = 64 gives kc = 4/8 = 0.5, which is inside the 0.35–0.76
				// bounds.
				var kc = Math.Clamp(4 / Math.Sqrt((s.h ?? 0) / (s.web_thickness_t_w ?? 1)), 0.35, 0.76);
				// Null for compact flanges. Noncompact flanges interpolate from Mp to My, and
				// slender ones take 0.9 E kc Sx/λ².
				double? flb = lambda <= lp ? null : lambda <= lr ? Mp - (Mp - My) * (lambda - lp) / (lr - lp) : 0.9 * E * kc * Sx / (lambda * lambda);
				return none with { yielding = available(Mp, factor), lateralTorsionalBuckling = available(ltb, factor), flangeLocalBuckling = available(flb, factor) };
			}
			// Any other shape, or an I-shape about its minor axis, takes yielding only, using the
			// moduli of the loaded axis.
			var (Z, S) = s.loadedAboutMajorAxis ? (s.plastic_modulus_Zx, s.elastic_section_modulus_Sx) : (s.plastic_modulus_Zy, s.elastic_section_modulus_Sy);
			// Null when S ≤ 0. F11 needs a plastic modulus, while F12 works from the elastic one
			// alone.
			return none with { yielding = available(S <= 0 ? null : Z > 0 ? F11.yielding(Fy, Z, S) : F12.yielding(Fy, S), factor) };
		}
	}

	enum flexure_cases
	{
		F2, F3, F4, F5, F6, F7_rectangular_pipe, F8_round_hss, F9_tees, F10_single_angles, F11_bars_and_rounds, F12
	}
}
