/*
 * Table view cell that carries a PortableCellView and forwards layout, drawing, theme and touch
 * callbacks to it. Setter-only properties map portable values onto the cell and its built-in text
 * labels. subviews reports the content view's children that implement INativeView. Touch overrides
 * pass a fixed (0, 0) point to the portable view and do not call the base implementation.
 */
using System;
using System.Linq;
using UIKit;
using Foundation;
using CoreGraphics;
using jalrofen.drawing;

namespace jalrofen.view {
    // Requirement: The cells use the same foreground view in all controllers.
    // If this cell class is used for multiple view elements, the <PortableCellView> of the last renevered view element will be focesed.
    // If the <PortableCellView> are not the same for all controllers, the app will crash.
    sealed class NativeIosCellView : UITableViewCell, INativeCellView, IStrongReferenceNativeView {
        /// <summary>
        /// Style every instance is built with; the constructor takes only the reuse identifier.
        /// </summary>
        public static UITableViewCellStyle DEFAULT_UI_TABLE_VIEW_CELL_STYLE { get; } = UITableViewCellStyle.Default;
        public static string COMMON_CELL_IDENTIFIER { get; } = "view.NativeCellView";

        private PortableCellView _portableView;
        /// <summary>
        /// Limits theme forwarding in TraitCollectionDidChange to the first call on this cell.
        /// </summary>
        private bool initialCallDone = false;

        public NativeIosCellView(string cellId) : base(DEFAULT_UI_TABLE_VIEW_CELL_STYLE, cellId) {
        }

        PortableCellView portableView { set => _portableView = value; }
        /// <summary>
        /// The explicit interface setter casts, so a portable view that is not a PortableCellView
        /// throws InvalidCastException.
        /// </summary>
        IPortableView INativeView.portableView { set => _portableView = (PortableCellView)value; }

        public double alpha { set { Alpha = (nfloat)value; } }
        public bool hidden { set { Hidden = value; } }
        public rectangle frame { set { Frame = value.toCGRect(); } }
        public color backgroundColor { set { BackgroundColor = value.UIC; } }
        public string text { set => TextLabel.Text = value; }
        public string detailText { set => DetailTextLabel.Text = value; }
        public color textColor { set => TextLabel.TextColor = value.UIC; }
        public Font font { set => TextLabel.Font = value.toUIFont(); }
        public Font detailFont { set => DetailTextLabel.Font = value.toUIFont(); }
        public color detailTextColor { set => DetailTextLabel.TextColor = value.UIC; }
        public bool adjustsFontSizeToFitWidth { set => TextLabel.AdjustsFontSizeToFitWidth = value; }
        public Padding separatorInset { set => SeparatorInset = value.toUIEdgeInsets(); }
        /// <summary>
        /// These setters do nothing; they exist to satisfy the interface.
        /// </summary>
        public bool isAnimating { set { } }
        public bool isMeasuring { set { } }
        /// <summary>
        /// The type test fails only when Subviews is null, which yields an empty array instead.
        /// </summary>
        public INativeView[] subviews => ContentView.Subviews is UIView[] ? FindViews(ContentView.Subviews) : new INativeView[0];
        public bool acceptKeyboardEvents { set { } }

        public override void TraitCollectionDidChange(UITraitCollection previousTraitCollection) {
            base.TraitCollectionDidChange(previousTraitCollection);
            // Only the first trait change is forwarded. The flag is set even when no portable view
            // is attached yet, so that first change is then lost for this cell.
            if (!initialCallDone) {
                if (_portableView != null)
                    _portableView.themeDidChange();
                initialCallDone = true;
            }
        }

        public void wireEvents() {
        }

        public void unwireEvents() {
        }

        /// <summary>
        /// Lets the portable view react to updated preferred sizes before each redraw.
        /// </summary>
        public override void Draw(CGRect rect) {
            if (_portableView != null)
                _portableView.preferredSizesHaveBeenUpdated_();
            base.Draw(rect);
        }

        public void addSubviews(INativeView[] views) {
            // Each view's self must be a UIView, or the cast throws.
            foreach (var v in views) ContentView.AddSubview((UIView)v.self);
        }

        public void removeSubview(INativeView view) {
            view.removeFromParent();
        }

        /// <summary>The native views among the cell's content views.</summary>
        static INativeView[] FindViews(UIView[] views) => views.OfType<INativeView>().ToArray();

        /// <summary>
        /// invalidate requests both a redraw and a layout pass; relayout requests layout only.
        /// </summary>
        public void invalidate() {
            SetNeedsDisplay();
            SetNeedsLayout();
        }

        public void relayout() {
            SetNeedsLayout();
        }

        public override void LayoutSubviews() {
            // Forces the content view to cover the whole cell bounds, then applies pending layout
            // before the base layout runs.
            ContentView.Frame = new CGRect(0, 0, Bounds.Width, Bounds.Height);
            LayoutIfNeeded();
            base.LayoutSubviews();
        }

        public void create() {
        }

        public void destroy() {
        }

        /// <summary>
        /// Delegates to the application-wide haptic helper.
        /// </summary>
        public void performHapticFeedback(HapticFeedback strength) {
            UiApplication.performFeedbackWithStrength(strength);
        }

        /// <summary>
        /// Only reaches the portable view when one is attached; the point is always (0, 0).
        /// </summary>
        public override void TouchesBegan(NSSet touches, UIEvent evt) {
            if (_portableView != null)
                _portableView.onTouchBegan(new PPoint(0, 0));
        }

        public override void TouchesEnded(NSSet touches, UIEvent evt) {
            // Ended also passes an empty optional point and the value 1.
            if (_portableView != null)
                _portableView.onTouchEnded(new PPoint(0, 0), new optional<PPoint>(), 1);
        }

        public override void TouchesMoved(NSSet touches, UIEvent evt) {
            if (_portableView != null)
                _portableView.onTouchMoved(new PPoint(0, 0), false);
        }

        public override void TouchesCancelled(NSSet touches, UIEvent evt) {
            if (_portableView != null)
                _portableView.onTouchCancelled(new PPoint(0, 0));
        }
    }

}
