/*
 * Extends the base label into an editable text box. The placeholder setters store the text and
 * colour and rebuild the attributed placeholder, and each EditingChanged event reports the current
 * Text to onValueChanged.
 */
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
			// Null when the portable view is not a PortableTextBox.
			get { return portableView as PortableTextBox; }
		}
		private string _placeholderText;
		private jalrofen.drawing.color _placeholderColor;

		private Action<string> valueChangedAction;

		public string placeholder { set { _placeholderText = value; applyStyling(); } }
		public jalrofen.drawing.color placeholderColor { set { _placeholderColor = value; applyStyling(); } }
		public Action<string> onValueChanged { set => valueChangedAction = value; }

		#region View Lifecycle
		public NativeIosTextBox() : base() {
			// This is subscribed in the constructor, not in a wire method, so changes are reported
			// for the whole life of the object.
			EditingChanged += didUpdateSelection;
		}

		public override void PressesBegan(NSSet<UIPress> presses, UIPressesEvent evt) {
			base.PressesBegan(presses, evt);
		}

		private void applyStyling() {
			// A null placeholder is shown as an empty string in the stored colour.
			AttributedPlaceholder = new NSAttributedString(_placeholderText ?? "", foregroundColor: _placeholderColor.toUIColor());
		}
		
		#endregion
		#region Native Methods
		private void didUpdateSelection(object sender, EventArgs args) {
			valueChangedAction?.Invoke(Text);
		}
		#endregion
	}
}
