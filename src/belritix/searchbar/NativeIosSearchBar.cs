/*
 * Wraps a UISearchBar for a portable search bar: the setters pass values to UIKit, and text edits
 * and cancel taps are reported through the portable view's onTextChanged. The cancel button
 * appears when editing starts and is hidden when editing ends. Tapping cancel clears the text,
 * reports an empty string and resigns first responder. The foreground colour, placeholder text and
 * placeholder colour are stored in fields, and all of them are applied again whenever any one
 * changes and on create. wireEvents and unwireEvents are guarded by isWired, so each one adds or
 * removes the handlers at most once per state change.
 */
using System;
using CoreGraphics;
using Foundation;
using Jalrofen.Interfaces;
using UIKit;

namespace jalrofen.view {
	/// <summary>
	/// iOS specific Search Box. It uses UISearchBar.
	/// </summary>
	internal sealed class NativeIosSearchBar : UISearchBar, INativeSearchBar {
		[Weak]
		private PortableSearchBar portableView = null;
		/// <summary>
		/// Prevents a repeated wireEvents from subscribing twice, and prevents unwireEvents from
		/// removing handlers that were never added.
		/// </summary>
		private bool isWired = false;
		IPortableView INativeView.portableView { set { portableView = value as PortableSearchBar; } }
		public jalrofen.drawing.color backgroundColor { set { BackgroundColor = value.toUIColor(); } }
		public jalrofen.drawing.color foreground { set { _foregroundColor = value; applyStylingToSearchBar(); } }
		public double alpha { set { Alpha = (nfloat)value; } }
		public bool hidden { set { Hidden = value; } }
		public jalrofen.drawing.rectangle frame { set { Frame = value.toCGRect(); } }
		public string text { set { Text = value; } }
		public bool isAnimating { set { UserInteractionEnabled = !value; } }
		public bool isMeasuring { set { } }
		/// <summary>
		/// The search bar exposes no child list, so callers get null rather than an empty array.
		/// </summary>
		public INativeView[] subviews { get { return null; } }
		/// <summary>
		/// These fields keep the delegate instances so that unwireEvents removes the same ones
		/// wireEvents added.
		/// </summary>
		private EventHandler<UISearchBarTextChangedEventArgs> _searchTextChanged;
		private EventHandler _cancelSearchButtonClicked;
		private EventHandler _onEditStarted;
		private EventHandler _onEditEnded;
		private jalrofen.drawing.color _foregroundColor;
		private string _placeholderText;
		private jalrofen.drawing.color _placeholderColor;
		public string placeholderText { set { _placeholderText = value; applyStylingToSearchBar(); } }
		public jalrofen.drawing.color placeholderColor { set { _placeholderColor = value; applyStylingToSearchBar(); } }
		public bool acceptKeyboardEvents { set { } }

		public NativeIosSearchBar() : base() { }

		public void wireEvents() {
			if (isWired) return;
			isWired = true;
			// The assignment stores the delegate and subscribes it in one expression.
			TextChanged += _searchTextChanged = OnTextChanged;
			CancelButtonClicked += _cancelSearchButtonClicked = OnCancelClicked;
			// The base. prefix selects the UISearchBar events that share their names with this
			// class's private handler methods.
			base.OnEditingStarted += _onEditStarted = OnEditingStarted;
			base.OnEditingStopped += _onEditEnded = OnEditingEnded;
		}

		public void unwireEvents() {
			if (!isWired) return;
			isWired = false;
			TextChanged -= _searchTextChanged;
			CancelButtonClicked -= _cancelSearchButtonClicked;
			base.OnEditingStarted -= _onEditStarted;
			base.OnEditingStopped -= _onEditEnded;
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

		public void endEditing() {
			// Passing true forces this view and its subviews to resign first responder.
			EndEditing(true);
		}

		private void applyStylingToSearchBar() {
			SearchTextField.TextColor = _foregroundColor.toUIColor();
			// A null placeholder becomes an empty string. The attributed string is rebuilt on
			// every call so that both the placeholder text and its colour are current, whichever
			// setter triggered the call.
			SearchTextField.AttributedPlaceholder = new NSAttributedString(_placeholderText ?? "", foregroundColor: _placeholderColor.toUIColor());
		}

		/// <summary>
		/// Handles the text changed event.
		/// </summary>
		/// <param name="sender">Search Bar that is editing.</param>
		/// <param name="e">New full text.</param>
		private void OnTextChanged(object sender, UISearchBarTextChangedEventArgs e) {
			// Does nothing if the portable view is gone or has no handler.
			portableView?.onTextChanged?.Invoke(e.SearchText);
		}

		/// <summary>
		/// Handles the editing event.
		/// </summary>
		/// <param name="sender">Search Bar that is editing.</param>
		private void OnEditingStarted(object sender, EventArgs e) {
			setShowsCancelButton(true, true);
		}

		/// <summary>
		/// Handles the cancel clicked event.
		/// </summary>
		/// <param name="sender">Search Bar that is cancelled.</param>
		private void OnCancelClicked(object sender, EventArgs e) {
			Text = "";
			// The cleared value is reported here rather than being left to the text-changed
			// handler.
			portableView?.onTextChanged?.Invoke("");
			// Resigning ends editing, and OnEditingEnded then hides the cancel button.
			resignFirstResponder();
		}

		/// <summary>
		/// Handles the editing ended event.
		/// </summary>
		/// <param name="sender">Search Bar that has stopped editing.</param>
		private void OnEditingEnded(object sender, EventArgs e) {
			setShowsCancelButton(false, true);
		}

		public void setShowsCancelButton(bool show, bool animated) {
			SetShowsCancelButton(show, animated);
		}

		public void resignFirstResponder() {
			ResignFirstResponder();
		}

		#region NativeIOSView Methods
		public void create() {
			// Applies any colours and placeholder that were set before creation.
			applyStylingToSearchBar();
		}

		public void destroy() {
			unwireEvents();
		}

		public void performHapticFeedback(HapticFeedback strength) {
			NativeIosUIFramework.haptic(strength);
		}
		#endregion
	}
}
