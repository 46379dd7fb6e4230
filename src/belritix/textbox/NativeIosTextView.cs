using System;
using System.Drawing;
using CoreGraphics;
using Foundation;
using jalrofen.vectors;
using UIKit;

namespace jalrofen.view {
	/// <summary>
	/// iOS specific multi-line text view.
	/// Draws a native control specific to iOS.
	/// </summary>
	internal sealed class NativeIosTextView : UITextView, INativeTextView {

		private PortableTextView portableTextView {
			get { return _portableView as PortableTextView; }
		}
		private IPortableView _portableView;
		public IPortableView portableView {
			set { _portableView = value; }
		}
		public string text { set { } }
		public jalrofen.drawing.color foreground { set { } }
		public jalrofen.drawing.Font font { set { } }
		public double alpha { set { } }
		public bool hidden { set { } }
		public jalrofen.drawing.rectangle frame { set { } }
		public jalrofen.drawing.color backgroundColor { set { } }
		public bool isAnimating { set { } }
		public bool isMeasuring { set { } }
		public INativeView[] subviews { get { return null; } }
		public bool acceptKeyboardEvents { set { } }
		public string placeholder { set { } }
		
		private string _oldValue;
		public jalrofen.drawing.color placeholderColor { set { } }

		bool WillEditNotified = false;
		string notifiedWillEditValue;
		jalrofen.drawing.color notifiedWillEditColor;

		public bool editable { set { } }

		public NativeIosTextView() : base() {
		}

		public void wireEvents() { }

		#region NativeView Methods
		public void performHapticFeedback(HapticFeedback strength) { }
		#endregion

		private void invalidateEmptyTextMessage(string newValue) { }

		public void unwireEvents() { }

		public void addSubviews(INativeView[] views) { }

		public void removeSubview(INativeView view) { }

		public void invalidate() { }

		public void relayout() { }

		public void create() { }

		public void destroy() { }
		#region Key Intercept+Limit
		/// <summary>
		/// When the user presses a key, this gets called
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		public override void PressesBegan(NSSet<UIPress> presses, UIPressesEvent evt) { }
		#endregion


		private void applyStyling() { }

		private void editingEnded() { }
		#region Native Draw + Handling
		public override void Draw(CGRect rect) { }
		#endregion

		private void didUpdateSelection(object sender, EventArgs args) { }

		private void textDidChange(object sender, EventArgs args) { }
	}
}
