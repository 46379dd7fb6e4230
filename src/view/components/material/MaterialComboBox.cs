/*
 * Lists the material categories to filter by: steel, wood or other.
 */
using System.Runtime.CompilerServices;

using jalrofen.vectors;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.material
{
	enum material_category_filter
	{
		steel, wood, other
	}
}
