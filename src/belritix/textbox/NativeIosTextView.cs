/*
 * Uses a UITextView and supplies its own placeholder: while the real value is empty and no editing
 * has begun, Text shows the placeholder in placeholderColor. _oldValue holds the real value, and
 * showingPlaceholder records whether the displayed Text is the placeholder. The first selection
 * change marks that editing has begun and removes the placeholder. Ending editing shows the
 * placeholder again if the value is empty. Every text change records the typed text and reports it
 * to onValueChanged.
 */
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
		private string _placeholder;
		private jalrofen.drawing.color _placeholderColor;
		private jalrofen.drawing.color _foreground;
		private bool showingPlaceholder;
		/// <summary>
		/// Defaults to true, so key presses pass through until told otherwise.
		/// </summary>
		private bool acceptsKeyboard = true;
		private Action<string> valueChangedAction;

		/// <summary>
		/// Stores the real value; the view may show the placeholder instead.
		/// </summary>
		public string text { set { _oldValue = value; invalidateEmptyTextMessage(value); } }
		public jalrofen.drawing.color foreground { set { _foreground = value; applyStyling(); } }
		public jalrofen.drawing.Font font { set { Font = value.toUIFont(); } }
		public double alpha { set { Alpha = (nfloat)value; } }
		public bool hidden { set { Hidden = value; } }
		public jalrofen.drawing.rectangle frame { set { Frame = value.toCGRect(); } }
		public jalrofen.drawing.color backgroundColor { set { BackgroundColor = value.toUIColor(); } }
		public bool isAnimating { set { UserInteractionEnabled = !value; } }
		public bool isMeasuring { set { } }
		public INativeView[] subviews { get { return null; } }
		public bool acceptKeyboardEvents { set { acceptsKeyboard = value; } }
		/// <summary>
		/// Re-evaluates against the current real value, so a new placeholder shows at once when the
		/// value is empty.
		/// </summary>
		public string placeholder { set { _placeholder = value; invalidateEmptyTextMessage(_oldValue); } }
		public Action<string> onValueChanged { set => valueChangedAction = value; }
		
		private string _oldValue;
		public jalrofen.drawing.color placeholderColor { set { _placeholderColor = value; applyStyling(); } }

		/// <summary>
		/// True from the first selection change until editing ends; while it is true the
		/// placeholder is never shown, so the user types into an empty view.
		/// </summary>
		bool WillEditNotified = false;
		string notifiedWillEditValue;
		jalrofen.drawing.color notifiedWillEditColor;

		public bool editable { set { Editable = value; } }

		public NativeIosTextView() : base() {
		}

		public void wireEvents() {
			SelectionChanged += didUpdateSelection;
			Changed += textDidChange;
			Ended += didEndEditing;
		}

		#region NativeView Methods
		public void performHapticFeedback(HapticFeedback strength) {
			NativeIosUIFramework.haptic(strength);
		}
		#endregion

		/// <summary>A text view has no placeholder: while it is empty and not edited, it shows the placeholder in its colour.</summary>
		private void invalidateEmptyTextMessage(string newValue) {
			// Example: with a null value and no editing, showingPlaceholder is true and Text
			// becomes the placeholder (or "") in the placeholder colour; with "abc", Text is "abc"
			// in the foreground colour.
			showingPlaceholder = string.IsNullOrEmpty(newValue) && !WillEditNotified;
			Text = showingPlaceholder ? _placeholder ?? "" : newValue;
			applyStyling();
		}

		public void unwireEvents() {
			SelectionChanged -= didUpdateSelection;
			Changed -= textDidChange;
			Ended -= didEndEditing;
		}

		public void addSubviews(INativeView[] views) {
			foreach (var v in views) AddSubview((UIView)v.self);
		}

		public void removeSubview(INativeView view) {
			view.removeFromParent();
		}

		public void invalidate() {
			NativeIosView._invalidate(this);
		}

		public void relayout() {
			NativeIosView._relayout(this);
		}

		public void create() {
			applyStyling();
		}

		/// <summary>
		/// Does nothing here; the handlers are removed only by unwireEvents.
		/// </summary>
		public void destroy() { }
		#region Key Intercept+Limit
		/// <summary>
		/// When the user presses a key, this gets called
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		public override void PressesBegan(NSSet<UIPress> presses, UIPressesEvent evt) {
			// When the keyboard is not accepted, base is not called and physical key presses are
			// ignored.
			if (acceptsKeyboard) base.PressesBegan(presses, evt);
		}
		#endregion


		private void applyStyling() {
			// The colour depends on showingPlaceholder, so this runs after every change to that
			// flag.
			TextColor = (showingPlaceholder ? _placeholderColor : _foreground).toUIColor();
		}

		private void editingEnded() {
			WillEditNotified = false;
			// The flag is cleared first so that the placeholder can return when the real value is
			// empty.
			invalidateEmptyTextMessage(_oldValue);
		}
		#region Native Draw + Handling
		public override void Draw(CGRect rect) {
			base.Draw(rect);
		}
		#endregion

		private void didUpdateSelection(object sender, EventArgs args) {
			// Only the first selection change of each editing session acts.
			if (WillEditNotified) return;
			WillEditNotified = true;
			// Replaces the displayed placeholder with the real, empty value in the foreground
			// colour.
			if (showingPlaceholder) invalidateEmptyTextMessage(_oldValue);
		}

		private void textDidChange(object sender, EventArgs args) {
			// Keeps the real value in step with typing, so that editingEnded and the placeholder
			// setter re-evaluate against it.
			_oldValue = Text;
			valueChangedAction?.Invoke(Text);
		}

		private void didEndEditing(object sender, EventArgs args) => editingEnded();
	}
}
