/*
 * Lists flexure slenderness classes: compact, noncompact or slender.
 */
using jalrofen.vectors;

namespace ixsavo.steelaisc.slenderness
{
	enum flexure_limiting_ratio
	{
		compact, noncompact, slender
	}
}
