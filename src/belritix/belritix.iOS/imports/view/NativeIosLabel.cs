/*
 * Label adding setters for shrink-to-fit text and portable text alignment mapped to UIKit.
 */
using UIKit;
using CoreGraphics;

namespace jalrofen.view {
	sealed class NativeIosLabel : BaseNativeIosLabel, INativeLabel {
		public bool adjustsFontSizeToFitWidth { set { this.AdjustsFontSizeToFitWidth = value; } }

		public PTextAlignment textAlignment {
			set => this.TextAlignment = value.toUITextAlignment();
		}
	}
}
