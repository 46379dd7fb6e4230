using jalrofen.vectors;

namespace ixsavo.steelaisc.compression
{
	static class Compression
	{
		public const double
			SAFETY_FACTOR = 1.67,
			RESISTANCE_FACTOR = 0.9;
	}
	static class E7
	{
		private enum slender_element_type
		{
			stiffened, square_wall, other
		}
	}
	
	public enum slenderness
	{
		nonslender, slender
	}
}
