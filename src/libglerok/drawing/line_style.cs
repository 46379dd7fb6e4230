/*
 * Solid and libreoffice_3 share the values of solid and dashed, so each pair compares equal.
 */
namespace jalrofen.drawing {
	public enum line_style { solid, dashed, Solid = solid, libreoffice_3 = dashed }
}
