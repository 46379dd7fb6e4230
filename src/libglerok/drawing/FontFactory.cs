namespace jalrofen.drawing {
	/// <summary>Names of the fonts the app draws with.</summary>
	public static class FontFactory {
		public const string MonoBold = "Menlo-Bold";
	}
}
