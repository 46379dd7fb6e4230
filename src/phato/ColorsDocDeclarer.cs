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
	struct activity_props {
		bool _showStatusBar;
		public bool showStatusBar { get => _showStatusBar; set { _showStatusBar = value; } }
		/// <summary>Light status bar and system controls, for screens with a dark top.</summary>
		public bool lightSystemFeatures { get; set; }
	}
	
	struct color_scale {
		color _left;
		color _center;
		color _right;
		public color left { set {} }
		public color center { set {} }
		public color right { set {} }
	}
	
	struct theme {
		stylesheet _baseStyle;
		stylesheet _iconStyle;
		color _solidBackground;
		sub_theme _none;
		sub_theme _highlighted;
		sub_theme _selected;
		sub_theme _selectedSubtle;
		sub_theme _selectedHighlighted;
		sub_theme _accent;
		sub_theme _clickable;
		sub_theme _subtle;
		sub_theme _grayedOut;
		sub_theme _error;
		sub_theme _warn;
		public stylesheet baseStyle { set { } }
		public stylesheet iconStyle { set { } }
		public color solidBackground { set {} }
		public sub_theme none { set {} }
		public sub_theme highlighted { set {} }
		public sub_theme selected { set {} }
		public sub_theme selectedSubtle { set {} }
		public sub_theme selectedHighlighted { set {} }
		public sub_theme accent { set {} }
		public sub_theme clickable { set {} }
		public sub_theme subtle { set {} }
		public sub_theme grayedOut { set {} }
		public sub_theme error { set {} }
		public sub_theme warn { set {} }
	}
	
	struct sub_theme {
		color _foreground;
		color? _background;
		public color foreground { set {} }
		public color? background { set {} }
	}
}
