using System;
using CoreGraphics;
using Foundation;
using Jalrofen.Interfaces;
using UIKit;

namespace jalrofen.view {
	/// <summary>
	/// iOS specific native TextBox.
	/// Draws a native control specific to iOS.
	/// </summary>
	internal sealed class NativeIosTextBox : BaseNativeIosLabel, INativeTextBox {
		private PortableTextBox portableTextBox {
			get { return portableView as PortableTextBox; }
		}
		private string _placeholderText;
		private jalrofen.drawing.color _placeholderColor;

		public string placeholder { set { } }
		public jalrofen.drawing.color placeholderColor { set { } }

		#region View Lifecycle
		public NativeIosTextBox() : base() { }

		public override void PressesBegan(NSSet<UIPress> presses, UIPressesEvent evt) { }

		private void applyStyling() { }
		
		#endregion
		#region Native Methods
		private void didUpdateSelection(object sender, EventArgs args) { }
		#endregion
	}
}
