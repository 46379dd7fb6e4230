namespace jalrofen.drawing {
	/// <summary>The HTML named colours that callers use.</summary>
	public static class HTMLColors {
		public static color Black => color.black;
		public static color White => color.white;
		public static color Blue => color.blue;
		public static color Gainsboro => new color(0xdc, 0xdc, 0xdc);
	}
}
