using UIKit;
using CoreGraphics;

namespace jalrofen.view {
	sealed class NativeIosLabel : BaseNativeIosLabel, INativeLabel {
		public bool adjustsFontSizeToFitWidth { set { ((UILabel)View).AdjustsFontSizeToFitWidth = value; } }

		public PTextAlignment textAlignment {
			set => ((UILabel)View).TextAlignment = value.toUITextAlignment();
		}
	}
}
