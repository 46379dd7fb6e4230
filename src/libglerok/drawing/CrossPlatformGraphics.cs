namespace jalrofen.drawing {
	/// <summary>Fonts the platform prefers.</summary>
	public static class CrossPlatformGraphics {
		/// <summary>The system's font at the size.</summary>
		public static Font sysprefont(double size) => new Font(Font.Default.name, size);
	}
}
