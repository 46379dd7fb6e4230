/*
 * Declares UnitCellUtility, a static class with no members.
 */
namespace jalrofen.drawing.paths_model {
	public static class UnitCellUtility {
	}
}
