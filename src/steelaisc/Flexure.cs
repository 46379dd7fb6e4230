using jalrofen.vectors;

namespace ixsavo.steelaisc
{
	static class Flexure
	{
		public const double
			SAFETY_FACTOR = 1.67,
			RESISTANCE_FACTOR = 0.9;
	}

	enum flexure_cases
	{
		F2, F3, F4, F5, F6, F7_rectangular_pipe, F8_round_hss, F9_tees, F10_single_angles, F11_bars_and_rounds, F12
	}
}
