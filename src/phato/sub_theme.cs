using jalrofen.config;
using jalrofen.drawing;

namespace jalrofen.core.config {
	partial struct sub_theme {
		public sub_theme(color? background = null, color? border = null, stylesheet? text = null) {
			_foreground = text?.ForegroundColor ?? default;
			_background = background;
			this.border = border;
			this.text = text ?? default;
			paddingRight = 0;
		}

		public color? border { get; set; }
		public stylesheet text { get; set; }
		public double paddingRight { get; set; }

		// Where a colour is wanted (a view's Background), a sub_theme gives its background.
		public static implicit operator color(sub_theme s) => s.background ?? color.clear;
	}
}
