using jalrofen.app;

namespace jalrofen.core.config {
	// How the editor screens lay themselves out on the device, and their sizes.
	static class Settings {
		public static theme theme => theme.current;
		public static bool viewPortIsWide => Platform.Current.Device.isInterfaceHorizontal;
		public static bool largeFormatDisplay => Platform.Current.Device.IsTablet;
		/// <summary>The side tool panel shows on a wide, large display.</summary>
		public static bool enableToolPanel => viewPortIsWide && largeFormatDisplay;
		public static layout_units unit => new layout_units();
	}

	// The editor screens' sizes, in points: multiples of an 8-point unit.
	struct layout_units {
		public double zero => 0;
		public double unit => 8;
		public nfloat gridUnit => 8;
		public nfloat largeUnit => 43;
		public double bigUnit2 => 32;
		public double largeUnit7 => 7 * largeUnit;
		public double huge => 480;
		public double scaledPadding => 8;
		public double scaledBorderSize => 1;
		public double scaledToolbarSize => 44;
		public double scaledSideViewWidth => 600;
		public double enlargedEditorMenuButtonDimension => 44;
	}
}
