/*
 * Static shortcuts for the zero vector and for building a Vector.
 */
namespace jalrofen.vectors {
	public static class Vectors {
		public static Vector zero => Vector.zero;
		public static Vector vectorize(double x, double y) => new Vector(x, y);
	}
}
