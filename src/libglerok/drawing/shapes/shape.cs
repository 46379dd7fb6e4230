namespace jalrofen.drawing {
	/// <summary>Something drawn with a pen.</summary>
	public abstract class shape {
		/// <summary>
		/// Each shape gets its own pen object by default.
		/// </summary>
		public Pen Pen { get; set; } = new Pen();
		public abstract void draw(IGraphics g);
	}
}
