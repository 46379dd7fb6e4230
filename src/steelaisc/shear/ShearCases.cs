using System;
using beamer.model.db;
using ixsavo.model.calculation;

namespace ixsavo.steelaisc.shear
{
	enum shear_cases
	{
		G2, G3_angles_and_tees, G4_rect_hss_and_doubly_and_singly_symmetric, G5_round_hss, G6_double_and_singly_symmetric_minor_axis
	}

	static class Shear
	{
		/// <summary>
		/// Rolled I-shapes with stocky webs take Ω 1.50 and φ 1.0. All other webs take 1.67 and
		/// 0.9.
		/// </summary>
		public const double
			SAFETY_FACTOR = 1.67,
			RESISTANCE_FACTOR = 0.9,
			ROLLED_I_SAFETY_FACTOR = 1.50,
			ROLLED_I_RESISTANCE_FACTOR = 1.0;

		/// <summary>
		/// G2.1 nominal shear strength of a web (N): Vn = 0.6 Fy Aw Cv1, Aw = d tw. The webs of rolled I-shapes with
		/// h/tw ≤ 2.24√(E/Fy) take Cv1 = 1 and the factors of G2.1(a) (<c>rolledI</c>); other webs buckle past
		/// h/tw = 1.10√(kv E/Fy), kv = 5.34, or 5 + 5/(a/h)² with transverse stiffeners a apart (a/h ≤ 3). None for a
		/// section without a web.
		/// </summary>
		public static (double? Vn, bool rolledI) nominal(section_properties s, double? stiffenerSpacing)
		{
			if (s.depth is not { } d || s.web_thickness_t_w is not { } tw || s.yield_stress_Fy is not { } Fy) return (null, false);
			// Without h, the full depth d stands in for the web height.
			var (E, h) = (s.elastic_modulus_E, s.h ?? d);
			// rolledI = true tells the caller to use the rolled-I factors.
			if (s.type == SectionTypes.i_beam && h / tw <= 2.24 * Math.Sqrt(E / Fy)) return (0.6 * Fy * d * tw, true);
			// For example, a/h = 1 gives kv = 10. No stiffeners, or a/h > 3, gives 5.34.
			var kv = stiffenerSpacing is { } a && a / h <= 3 ? 5 + 5 / Math.Pow(a / h, 2) : 5.34;
			var limit = 1.10 * Math.Sqrt(kv * E / Fy);
			// Cv1 = limit/(h/tw), capped at 1.
			return (0.6 * Fy * d * tw * Math.Min(1, limit / (h / tw)), false);
		}
	}
}
