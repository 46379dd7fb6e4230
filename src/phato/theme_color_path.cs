using System;
using jalrofen.config;
using jalrofen.drawing;

namespace jalrofen.core.config {
	// One colour of a theme, chosen by a path such as `t => t.bg2`, given to a stylesheet as its background.
	class theme_color_path {
		readonly theme _theme;
		readonly Func<theme, color> path;

		public theme_color_path(theme theme, Func<theme, color> path) { _theme = theme; this.path = path; }

		public stylesheet into(stylesheet style) {
			style.BackgroundColor = path(_theme);
			return style;
		}
	}
}
