/*
 * Lists the kinds of axial stress: both, tension or compression.
 */
using jalrofen.vectors;

namespace ixsavo.steelaisc.flexure
{
	enum axialStressType
	{
		both, tension, compression
	}
}
