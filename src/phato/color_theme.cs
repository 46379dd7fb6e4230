/*
 * Gives the light theme with its fill colour replaced, and gives the current theme.
 */
namespace jalrofen.core.config {
	static class color_theme {
		// The app's blue theme.
		public static theme default_theme => theme.light.with_fill_color(0x003F7CffU);
	}

	static class jalrofen_theme {
		public static theme Instance => theme.current;
	}
}
