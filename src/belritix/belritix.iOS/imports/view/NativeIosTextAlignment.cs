/*
 * Maps the shared text alignment to UIKit's.
 */
using UIKit;

namespace jalrofen.view {
	static class NativeIosTextAlignment {
		/// <summary>
		/// Center and right map directly; any other value becomes Left.
		/// </summary>
		public static UITextAlignment toUITextAlignment(this PTextAlignment alignment) =>
			alignment == PTextAlignment.center ? UITextAlignment.Center : alignment == PTextAlignment.right ? UITextAlignment.Right : UITextAlignment.Left;
	}
}
