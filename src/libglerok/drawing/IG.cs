namespace jalrofen.drawing {
	/// <summary>A source of graphics: an offscreen bitmap to measure text on, and the drawing's extent.</summary>
	public interface IG {
		IGraphics bitmap();
		double maxX { get; }
	}
}
