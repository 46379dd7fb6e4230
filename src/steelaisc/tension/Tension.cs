using ixsavo.model.calculation;
using ixsavo.model.strength;
using static ixsavo.model.strength.strength_result;

namespace ixsavo.steelaisc.tension
{
	static class Tension
	{
		/// <summary>
		/// strength takes a separate factor for each mode, for example 1/1.67 and 1/2.00 for ASD. A
		/// null Fy or Fu makes that product null.
		/// </summary>
		public const double
			YIELDING_SAFETY_FACTOR = 1.67,
			RUPTURE_SAFETY_FACTOR = 2.00,
			YIELDING_RESISTANCE_FACTOR = 0.9,
			RUPTURE_RESISTANCE_FACTOR = 0.75;

		/// <summary>
		/// D2 available tensile strength (N): yielding Fy Ag, rupture Fu Ae with Ae = U Ag (the effective net area factor);
		/// each times its factor, φ (LRFD) or 1/Ω (ASD).
		/// </summary>
		public static tension_strength strength(section_properties s, double effectiveNetAreaFactor, double yieldingFactor, double ruptureFactor) => new()
		{
			yielding = available(s.yield_stress_Fy * s.gross_area, yieldingFactor),
			rupture = available(s.minimum_tensile_strength_Fu * effectiveNetAreaFactor * s.gross_area, ruptureFactor),
		};
	}
}
