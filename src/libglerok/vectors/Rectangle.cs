namespace jalrofen.vectors {
	/// <summary>A frame given by its left, top, width and height (the panels write it with a capital).</summary>
	public readonly struct Rectangle {
		public readonly double x, y, width, height;
		public Rectangle(double x, double y, double width, double height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public static implicit operator jalrofen.drawing.rectangle(Rectangle r) => new jalrofen.drawing.rectangle(r.x, r.y, r.width, r.height);
	}
}
