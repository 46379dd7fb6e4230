/*
 * Declares an empty static class in the shapes namespace.
 */
namespace jalrofen.drawing.shapes {
	public static class cartesianPointsFactory {
	}
}
