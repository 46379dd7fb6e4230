namespace jalrofen.drawing {
	/// <summary>An image to draw (a context action's icon).</summary>
	public class Bitmap {
	}
}
