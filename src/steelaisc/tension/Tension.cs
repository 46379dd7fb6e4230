namespace ixsavo.steelaisc.tension
{
	static class Tension
	{
		public const double
			YIELDING_SAFETY_FACTOR = 1.67,
			RUPTURE_SAFETY_FACTOR = 2.00,
			YIELDING_RESISTANCE_FACTOR = 0.9,
			RUPTURE_RESISTANCE_FACTOR = 0.75;
	}
}
