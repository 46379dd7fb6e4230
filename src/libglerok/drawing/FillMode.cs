/*
 * The two polygon fill rules, Alternate and Winding; Alternate is the default.
 */
using jalrofen.drawing;
namespace jalrofen.drawing {
enum FillMode
{
	Alternate , Winding
}
}
