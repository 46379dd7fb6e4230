namespace jalrofen.drawing {
	/// <summary>A pen of one colour (no gradient or pattern).</summary>
	public record SolidPen : Pen {
		public SolidPen(color color, double width) : base(color, width) { }
		public SolidPen(SolidBrush brush, decimal width) : this(brush.color, (double)width) { }

		public static SolidPen Default(color color, decimal width) => new SolidPen(color, (double)width);
	}
}
