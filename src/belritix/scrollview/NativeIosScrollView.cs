/*
 * Wraps a UIScrollView so a portable scroll view can drive it: the setters pass portable values to
 * UIKit properties, and layout, drawing and touches are passed back to the portable view. Scroll
 * events reach the Scrolled action only after wireEvents has run and the first LayoutSubviews has
 * finished, and SetContentOffset can hold them back for a move made in code. When
 * adjustForKeyboard is true at the time wireEvents runs, keyboard show and hide notifications set
 * the bottom inset to the keyboard height and then clear it. wireEvents, unwireEvents and destroy
 * all begin by removing the previous handler and observers.
 */
using System;
using System.Linq;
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
		/// <summary>
		/// Set true at the end of the first LayoutSubviews; scroll events raised before then are
		/// not passed on.
		/// </summary>
		private bool doneFirstLayout = false;
		/// <summary>
		/// Read only inside wireEvents, so a change to adjustForKeyboard takes effect at the next
		/// wireEvents.
		/// </summary>
		private bool isWiringUpForInsets = false;
		/// <summary>
		/// True from wireEvents until the handlers are cleared; SetContentOffset lowers it for the
		/// length of its call.
		/// </summary>
		private bool publishAllScrollEvents = false;
		private EventHandler scrolledEventHandler;
		private Action<IPortableView> scrolledAction;
		IPortableView INativeView.portableView { set { portableView = (PortableScrollView)value; } }
		Action<IPortableView> INativeScrollView.Scrolled { set { scrolledAction = value; } }

		#region Basic Properties
		public double alpha { set { Alpha = (nfloat)value; } }
		public bool hidden { set { Hidden = value; } }
		public jalrofen.drawing.rectangle frame { set { Frame = value.toCGRect(); } }
		public jalrofen.drawing.color backgroundColor { set { BackgroundColor = value.toUIColor(); } }
		public bool pagingEnabled { set { PagingEnabled = value; } }
		public bool scrollEnabled { set { ScrollEnabled = value; } }
		public bool showsHorizontalScrollIndicator { set { ShowsHorizontalScrollIndicator = value; } }
		public bool showsVerticalScrollIndicator { set { ShowsVerticalScrollIndicator = value; } }
		jalrofen.vectors.Vector INativeScrollView.contentSize { set { ContentSize = new CGSize(value.x, value.y); } }
		public jalrofen.vectors.Vector contentOffset { get { return ContentOffset.toVector(); } }
		#endregion

		/// <summary>
		/// Touches are blocked while the portable side animates the view.
		/// </summary>
		public bool isAnimating { set { UserInteractionEnabled = !value; } }
		public bool isMeasuring { set { } }

		#region GroupContainer Members
		/// <summary>
		/// Only children that implement INativeView are returned; any other UIKit subviews are left
		/// out.
		/// </summary>
		public INativeView[] subviews { get { return Subviews.OfType<INativeView>().ToArray(); } }
		#endregion

		public bool acceptKeyboardEvents { set { } }
		public bool adjustForKeyboard { set { isWiringUpForInsets = value; } }

		public NativeIosScrollView() { }
		
		#region NativeElement Methods
		public void create() {
			portableView.native();
		}

		public void destroy() {
			_clearEventsAndObservers();
		}

		public void wireEvents() {
			// Clearing first means a repeated call replaces the handler and observers instead of
			// adding a second set.
			_clearEventsAndObservers();
			scrolledEventHandler = (_, __) => {
				// Both flags are read when each event fires, so the first-layout state and any
				// SetContentOffset suppression apply to that event.
				if (doneFirstLayout && publishAllScrollEvents) scrolledAction?.Invoke(portableView);
			};
			Scrolled += scrolledEventHandler;
			publishAllScrollEvents = true;
			if (isWiringUpForInsets) {
				// The tokens from AddObserver are kept so that _clearEventsAndObservers can remove
				// exactly these observers.
				didShowNotificationKey = NSNotificationCenter.DefaultCenter.AddObserver(UIKeyboard.DidShowNotification, OnKeyboardNotification);
				willHideNotificationKey = NSNotificationCenter.DefaultCenter.AddObserver(UIKeyboard.WillHideNotification, OnKeyboardHideNotification);
			}
		}

		public void unwireEvents() {
			_clearEventsAndObservers();
		}

		/// <summary>
		/// Teardown used by destroy and unwireEvents and at the start of wireEvents; the null
		/// checks let it run when nothing is wired.
		/// </summary>
		private void _clearEventsAndObservers() {
			publishAllScrollEvents = false;
			if (null != scrolledEventHandler) Scrolled -= scrolledEventHandler;
			scrolledEventHandler = null;
			if (null != didShowNotificationKey) NSNotificationCenter.DefaultCenter.RemoveObserver(didShowNotificationKey);
			if (null != willHideNotificationKey) NSNotificationCenter.DefaultCenter.RemoveObserver(willHideNotificationKey);
			didShowNotificationKey = willHideNotificationKey = null;
		}

		#endregion

		#region NativeIosView Methods
		public override void LayoutSubviews() {
			base.LayoutSubviews();
			portableView.relayout();
			// The flag is set only after the portable relayout, so scroll events raised during the
			// first layout pass are still dropped.
			doneFirstLayout = true;
		}

		public override void Draw(CGRect rect) {
			base.Draw(rect);
			// Custom drawing is handed to the portable view through a graphics wrapper around the
			// current UIKit context.
			portableView.draw(new NativeIosGraphics(UIGraphics.GetCurrentContext()));
		}
		#endregion

		#region GroupContainer Methods
		public void addSubviews(INativeView[] views) {
			// Each child's self is cast to UIView, so a child whose self is not a UIView throws
			// InvalidCastException.
			foreach (var child in views) AddSubview((UIView)child.self);
		}
		public void removeSubview(INativeView view) {
			// Removal is queued on the main thread, so the child is still attached when this
			// method returns.
			BeginInvokeOnMainThread(() => view.removeFromParent());
		}
		#endregion
		#region NativeIosElement Methods
		public void invalidate() {
			NativeIosView._invalidate(this);
		}
		public void relayout() {
			NativeIosView._relayout(this);
		}
		#endregion

		public void SetContentOffset(jalrofen.vectors.Vector offset, bool animated, bool publishEvents) {
			// Example: while wired the flag is true; with publishEvents false it becomes false for
			// the call, so Scrolled events raised during it are dropped, and it is then restored
			// to true. When not wired it stays false either way.
			var publishing = publishAllScrollEvents;
			publishAllScrollEvents = publishing && publishEvents;
			SetContentOffset(new CGPoint(offset.x, offset.y), animated);
			publishAllScrollEvents = publishing;
		}

		public void performHapticFeedback(HapticFeedback strength) {
			NativeIosUIFramework.haptic(strength);
		}
		
		public void disableScrollsToTop() {
			ScrollsToTop = false;
		}

		#region Mouse+Touch Event Catching
		private bindings.IosInput input => (bindings.IosInput)portableView.bindings().input;

		public override void TouchesBegan(Foundation.NSSet touches, UIEvent evt) {
			// Only the first touch in the set is forwarded. Because base is not called, UIKit's
			// default passing of touches up the responder chain does not happen.
			if (touches.FirstOrDefault() is UITouch t) input._onTouchesBegan(portableView, t.LocationInView(this).toVector(), t.PreviousLocationInView(this).toVector());
		}
		public override void TouchesEnded(Foundation.NSSet touches, UIEvent evt) {
			if (touches.FirstOrDefault() is UITouch t) input._onTouchesEnded(portableView, t.LocationInView(this).toVector());
		}
		public override void TouchesMoved(Foundation.NSSet touches, UIEvent evt) {
			if (touches.FirstOrDefault() is UITouch t) input._onTouchesMoved(portableView, t.LocationInView(this).toVector(), t.PreviousLocationInView(this).toVector());
		}
		public override void TouchesCancelled(Foundation.NSSet touches, UIEvent evt) {
			if (touches.FirstOrDefault() is UITouch t) input._onTouchesCancelled(portableView, t.LocationInView(this).toVector());
		}
		#endregion

		private void timerOnElapsed(object sender, EventArgs e) { }

		// http://stackoverflow.com/questions/18898188/getting-cgrect-of-iphone-keyboard
		private void OnKeyboardNotification(NSNotification notif) {
			var keyboardFrame = UIKeyboard.FrameEndFromNotification(notif);
			// Only the bottom inset changes, and it takes the height of the keyboard's end frame;
			// for example a 300-point keyboard gives a bottom inset of 300 for both the content
			// and the scroll indicators.
			ContentInset = ScrollIndicatorInsets = new UIEdgeInsets(0, 0, keyboardFrame.Height, 0);
		}

		private void OnKeyboardHideNotification(NSNotification notif) {
			// Both insets are reset to zero, which also clears any inset that was set elsewhere.
			ContentInset = ScrollIndicatorInsets = UIEdgeInsets.Zero;
		}
		/// <summary>
		/// Observer tokens for the keyboard notifications; null while nothing is wired.
		/// </summary>
		private Foundation.NSObject didShowNotificationKey;
		private Foundation.NSObject willHideNotificationKey;
	}
}
