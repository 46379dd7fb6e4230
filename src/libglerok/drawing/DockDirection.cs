namespace jalrofen.drawing {
	/// <summary>A side of a rectangle.</summary>
	public enum DockDirection { left, top, right, bottom }
}
