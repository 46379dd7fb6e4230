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
		private bool isWired = false;
		IPortableView INativeView.portableView { set { } }
		public jalrofen.drawing.color backgroundColor { set { } }
		public jalrofen.drawing.color foreground { set { } }
		public double alpha { set { } }
		public bool hidden { set { } }
		public jalrofen.drawing.rectangle frame { set { } }
		public string text { set { } }
		public bool isAnimating { set { } }
		public bool isMeasuring { set { } }
		public INativeView[] subviews { get { return null; } }
		private EventHandler<UISearchBarTextChangedEventArgs> _searchTextChanged;
		private EventHandler _cancelSearchButtonClicked;
		private EventHandler _onEditStarted;
		private EventHandler _onEditEnded;
		private jalrofen.drawing.color _foregroundColor;
		private string _placeholderText;
		private jalrofen.drawing.color _placeholderColor;
		public string placeholderText { set { } }
		public jalrofen.drawing.color placeholderColor { set { } }
		public bool acceptKeyboardEvents { set { } }

		public NativeIosSearchBar() : base() { }

		public void wireEvents() { }

		public void unwireEvents() { }

		public void addSubviews(INativeView[] views) { }

		public void removeSubview(INativeView view) { }

		public void invalidate() { }

		public void relayout() { }

		public void endEditing() { }

		private void applyStylingToSearchBar() { }

		/// <summary>
		/// Handles the text changed event.
		/// </summary>
		/// <param name="sender">Search Bar that is editing.</param>
		/// <param name="e">New full text.</param>
		private void OnTextChanged(object sender, UISearchBarTextChangedEventArgs e) { }

		/// <summary>
		/// Handles the editing event.
		/// </summary>
		/// <param name="sender">Search Bar that is editing.</param>
		private void OnEditingStarted(object sender, EventArgs e) { }

		/// <summary>
		/// Handles the cancel clicked event.
		/// </summary>
		/// <param name="sender">Search Bar that is cancelled.</param>
		private void OnCancelClicked(object sender, EventArgs e) { }

		/// <summary>
		/// Handles the editing ended event.
		/// </summary>
		/// <param name="sender">Search Bar that has stopped editing.</param>
		private void OnEditingEnded(object sender, EventArgs e) { }

		public void setShowsCancelButton(bool show, bool animated) {
		}

		public void resignFirstResponder() {
		}

		#region NativeIOSView Methods
		public void create() { }

		public void destroy() { }

		public void performHapticFeedback(HapticFeedback strength) { }
		#endregion
	}
}
