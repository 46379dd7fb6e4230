/*
 * Presents an existing UIView to portable layout code as a native view. Property setters write
 * opacity, visibility, frame and background colour straight onto the UIView. The lifecycle and
 * event-wiring calls do nothing here. Invalidation and relayout go through NativeIosView's shared
 * helpers.
 */
using System.Linq;
using UIKit;
using jalrofen.drawing;

namespace jalrofen.view
{
    /// <summary>A plain UIView seen as a native view, for native code that places its own views beside portable ones.</summary>
    sealed class NativeIosViewReference : INativeView
    {
        readonly UIView view;

        public NativeIosViewReference(UIView view) { this.view = view; }

        public object self => view;
        public IPortableView portableView { set { } }
        public double alpha { set => view.Alpha = (nfloat)value; }
        public bool hidden { set => view.Hidden = value; }
        public rectangle frame { set => view.Frame = value.toCGRect(); }
        public color backgroundColor { set => view.BackgroundColor = value.toUIColor(); }
        /// <summary>
        /// Touches are switched off while an animation runs and switched back on when it ends.
        /// </summary>
        public bool isAnimating { set => view.UserInteractionEnabled = !value; }
        public bool isMeasuring { set { } }
        public bool acceptKeyboardEvents { set { } }
        /// <summary>
        /// Only child views that implement INativeView themselves are listed, so plain UIView
        /// children are skipped.
        /// </summary>
        public INativeView[] subviews => view.Subviews.OfType<INativeView>().ToArray();

        public void create() { }
        public void destroy() { }
        public void wireEvents() { }
        public void unwireEvents() { }
        public void invalidate() => NativeIosView._invalidate(view);
        public void relayout() => NativeIosView._relayout(view);
        /// <summary>
        /// Each view's self must be a UIView, or the cast throws InvalidCastException.
        /// </summary>
        public void addSubviews(INativeView[] views) { foreach (var v in views) view.AddSubview((UIView)v.self); }
        /// <summary>
        /// Removal is handed to the child's own removeFromParent.
        /// </summary>
        public void removeSubview(INativeView v) => v.removeFromParent();
        public void performHapticFeedback(HapticFeedback strength) => NativeIosUIFramework.haptic(strength);
    }
}
