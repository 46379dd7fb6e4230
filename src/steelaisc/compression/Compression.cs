using jalrofen.vectors;
using System;
using beamer.model.db;
using beamer.model.shape;
using ixsavo.model.calculation;
using ixsavo.model.strength;
using static ixsavo.model.strength.strength_result;

namespace ixsavo.steelaisc.compression
{
	static class Compression
	{
		/// <summary>
		/// Ω is 1.67 and φ is 0.9. strength takes φ or 1/Ω as its factor.
		/// </summary>
		public const double
			SAFETY_FACTOR = 1.67,
			RESISTANCE_FACTOR = 0.9;

		/// <summary>E3 critical stress for an elastic buckling stress Fe: 0.658^(Fy/Fe) Fy up to Fy/Fe = 2.25, 0.877 Fe past it.</summary>
		public static double critical(double Fy, double Fe) => Fy / Fe <= 2.25 ? Math.Pow(0.658, Fy / Fe) * Fy : 0.877 * Fe;

		/// <summary>
		/// The available compressive strength (N) of flexural buckling about each axis (E3, Fe = π²E/(Lc/r)²) and of
		/// torsional buckling (E4, doubly symmetric members), each on the effective area of E7. <paramref name="factor"/> is
		/// φ (LRFD) or 1/Ω (ASD).
		/// </summary>
		public static compression_strength strength(section_properties s, effective_length Lc, double factor)
		{
			// Without a yield stress, none of the three strengths can be found.
			if (s.yield_stress_Fy is not { } Fy) return new compression_strength { flexuralBucklingXX = available(null, 0), flexuralBucklingYY = available(null, 0), torsionalBuckling = available(null, 0) };
			// Pn = Fcr·Ae, with Ae taken at that same Fcr. For example, Fy/Fe = 1 gives Fcr =
			// 0.658 Fy. A null Fe gives a null strength.
			double? Pn(double? Fe) => Fe is { } fe ? critical(Fy, fe) * E7.effectiveArea(s, critical(Fy, fe)) : null;
			// Fe = π²E/(L/r)². For example, E 200 GPa and L/r 100 give about 197 MPa.
			double flexural(double L, double r) => Math.PI * Math.PI * s.elastic_modulus_E / Math.Pow(L / r, 2);
			return new compression_strength
			{
				flexuralBucklingXX = available(Pn(flexural(Lc.L_cx, s.radius_of_gyration_r_xx)), factor),
				flexuralBucklingYY = available(Pn(flexural(Lc.L_cy, s.radius_of_gyration_r_yy)), factor),
				torsionalBuckling = available(Pn(E4.elasticBuckling(s, Lc.L_cz)), factor),
			};
		}
	}
	static class E7
	{
		private enum slender_element_type
		{
			/// <summary>
			/// stiffened covers webs, square_wall covers square HSS walls, and other covers the
			/// rest, such as the half flanges here.
			/// </summary>
			stiffened, square_wall, other
		}

		/// <summary>Width-to-thickness imperfection constants c1, c2 of Table E7.1.</summary>
		static (double c1, double c2) constants(slender_element_type type) => type switch
		{
			slender_element_type.stiffened => (0.18, 1.31),
			slender_element_type.square_wall => (0.20, 1.38),
			_ => (0.22, 1.49),
		};

		/// <summary>
		/// E7 effective area at the critical stress Fcr: each slender element of an I-shape (the four half flanges,
		/// unstiffened, λr = 0.56√(E/Fy); the web, stiffened, λr = 1.49√(E/Fy)) counts with its effective width
		/// be = b(1 − c1√(Fel/Fcr))√(Fel/Fcr), Fel = (c2 λr/λ)² Fy, where λ > λr√(Fy/Fcr). Other shapes: the gross area.
		/// </summary>
		public static double effectiveArea(section_properties s, double Fcr)
		{
			var (E, Fy, A) = (s.elastic_modulus_E, s.yield_stress_Fy ?? 0, s.gross_area);
			// Only an I-shape with all four plate dimensions is reduced. Anything else keeps the
			// gross area.
			if (s.type != SectionTypes.i_beam || s.full_flange_width_bf is not { } bf || s.flange_thickness_tf is not { } tf || s.web_thickness_t_w is not { } tw || s.h is not { } h)
				return A;
			double loss(double b, double t, double lambdaR, slender_element_type type)
			{
				var lambda = b / t;
				// The element is not slender at this stress, so it loses no area.
				if (lambda <= lambdaR * Math.Sqrt(Fy / Fcr)) return 0;
				var (c1, c2) = constants(type);
				// ratio = √(Fel/Fcr). For example, λ = 2λr at Fcr = Fy, with c1 0.22 and c2 1.49,
				// gives ratio 0.745 and be ≈ 0.62b.
				var ratio = Math.Sqrt(Math.Pow(c2 * lambdaR / lambda, 2) * Fy / Fcr);
				// The area lost is (b − be)·t.
				return (b - b * (1 - c1 * ratio) * ratio) * t;
			}
			// Four half flanges of width bf/2 and one web of height h.
			return A - 4 * loss(bf / 2, tf, 0.56 * Math.Sqrt(E / Fy), slender_element_type.other) - loss(h, tw, 1.49 * Math.Sqrt(E / Fy), slender_element_type.stiffened);
		}
	}
	
	public enum slenderness
	{
		nonslender, slender
	}
}
