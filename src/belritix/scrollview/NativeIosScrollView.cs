using System;
using CoreGraphics;
using Foundation;
using UIKit;

namespace jalrofen.view {
	/// <summary>
	/// iOS specific ScrollView native methods and functionality
	/// </summary>
	internal class NativeIosScrollView : UIScrollView, INativeHorizontalScrollView {
		[Weak]
		private PortableScrollView portableView = null;
		private bool doneFirstLayout = false;
		private bool isWiringUpForInsets = false;
		private bool publishAllScrollEvents = false;
		private EventHandler scrolledEventHandler;
		IPortableView INativeView.portableView { set { } }

		#region Basic Properties
		public double alpha { set { } }
		public bool hidden { set { } }
		public jalrofen.drawing.rectangle frame { set { } }
		public jalrofen.drawing.color backgroundColor { set { } }
		public bool pagingEnabled { set { } }
		public bool showsHorizontalScrollIndicator { set { } }
		public bool showsVerticalScrollIndicator { set { } }
		jalrofen.vectors.Vector INativeScrollView.contentSize { set { } }
		public jalrofen.vectors.Vector contentOffset { get { return jalrofen.vectors.Vector.zero; } }
		#endregion

		public bool isAnimating { set { } }
		public bool isMeasuring { set { } }

		#region GroupContainer Members
		public INativeView[] subviews { get { return null; } }
		#endregion

		public bool acceptKeyboardEvents { set { } }
		public bool adjustForKeyboard { set { } }

		public NativeIosScrollView() { }
		
		#region NativeElement Methods
		public void create() { }

		public void destroy() { }

		public void wireEvents() { }

		public void unwireEvents() { }

		private void _clearEventsAndObservers() { }

		#endregion

		#region NativeIosView Methods
		public override void LayoutSubviews() { }

		public override void Draw(CGRect rect) { }
		#endregion

		#region GroupContainer Methods
		public void addSubviews(INativeView[] views) { }
		public void removeSubview(INativeView view) { }
		#endregion
		#region NativeIosElement Methods
		public void invalidate() { }
		public void relayout() { }
		#endregion

		public void SetContentOffset(jalrofen.vectors.Vector offset, bool animated, bool publishEvents) { }

		public void performHapticFeedback(HapticFeedback strength) { }
		
		public void disableScrollsToTop() { }

		#region Mouse+Touch Event Catching
		public override void TouchesBegan(Foundation.NSSet touches, UIEvent evt) { }
		public override void TouchesEnded(Foundation.NSSet touches, UIEvent evt) { }
		public override void TouchesMoved(Foundation.NSSet touches, UIEvent evt) { }
		public override void TouchesCancelled(Foundation.NSSet touches, UIEvent evt) { }
		#endregion

		private void timerOnElapsed(object sender, EventArgs e) { }

		// http://stackoverflow.com/questions/18898188/getting-cgrect-of-iphone-keyboard
		private void OnKeyboardNotification(NSNotification notif) { }

		private void OnKeyboardHideNotification(NSNotification notif) { }
		private Foundation.NSObject didShowNotificationKey;
		private Foundation.NSObject willHideNotificationKey;
	}
}
