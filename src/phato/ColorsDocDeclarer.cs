/*
 * Declares value types for screen settings and colour themes: status bar options, a three-point
 * colour scale, a theme built from colours and sub-themes, and the pair of foreground and optional
 * background that makes up each sub-theme.
 */
using jalrofen.ass;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.app;
using App = jalrofen.app;
using jalrofen.core.app;
using jalrofen.core.app.inspector;
using jalrofen.ixsavo.view.report;
using jalrofen.ixsavo.result;
using jalrofen.services;

namespace jalrofen.core.config {
	/// <summary>
	/// As a struct, each copy carries its own flags, and changing a copy leaves the original as it
	/// was.
	/// </summary>
	struct activity_props {
		bool _showStatusBar;
		public bool showStatusBar { get => _showStatusBar; set { _showStatusBar = value; } }
		/// <summary>Light status bar and system controls, for screens with a dark top.</summary>
		public bool lightSystemFeatures { get; set; }
	}
	
	partial struct color_scale {
		color _left;
		color _center;
		color _right;
		public color left { set {} }
		public color center { set {} }
		public color right { set {} }
	}
	
	partial struct theme {
		stylesheet _baseStyle;
		stylesheet _iconStyle;
		color _solidBackground;
		sub_theme _none;
		sub_theme _highlighted;
		color _selected;
		sub_theme _selectedSubtle;
		sub_theme _selectedHighlighted;
		color _accent;
		sub_theme _clickable;
		sub_theme _subtle;
		sub_theme _grayedOut;
		color _error;
		sub_theme _warn;
		public stylesheet baseStyle { set { } }
		public stylesheet iconStyle { set { } }
		public color solidBackground { set {} }
		public sub_theme none { set {} }
		public sub_theme highlighted { set {} }
		/// <summary>
		/// Of the theme's values, only selected, accent and error can be read back; the rest are
		/// set-only.
		/// </summary>
		public color selected { get => _selected; set { _selected = value; } }
		public sub_theme selectedSubtle { set {} }
		public sub_theme selectedHighlighted { set {} }
		public color accent { get => _accent; set { _accent = value; } }
		public sub_theme clickable { set {} }
		public sub_theme subtle { set {} }
		public sub_theme grayedOut { set {} }
		public color error { get => _error; set { _error = value; } }
		public sub_theme warn { set {} }
	}
	
	partial struct sub_theme {
		color _foreground;
		color? _background;
		public color foreground { get => _foreground; set { _foreground = value; } }
		/// <summary>
		/// Nullable, so a sub-theme can hold a foreground with no background colour set.
		/// </summary>
		public color? background { get => _background; set { _background = value; } }
	}
}
