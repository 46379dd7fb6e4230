namespace jalrofen.config
{
	/// <summary>The app's look: which theme the diagrams are drawn in.</summary>
	static class MainSettings
	{
		public const string themeNameClassic = "classic";
		public const string themeNameModern = "modern";

		public static string diagramTheme = themeNameModern;
	}
}
