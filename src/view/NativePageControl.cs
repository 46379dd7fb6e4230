/*
 * UIKit page control backing a portable page control. Its setters map page count, current page and
 * indicator colours onto UIPageControl, and wireEvents turns UIKit's value-changed event into the
 * valueChanged action. Relayout, invalidation and subview removal go through NativeIosView's
 * static helpers, so that work is queued on the main thread. The portable view is held weakly.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using CoreGraphics;
using Foundation;
using jalrofen.model;
using UIKit;

namespace jalrofen.view {
    internal class NativePageControl : UIPageControl, INativePageControl {
        [Weak] private PortablePageControl portableView;

        /// <summary>
        /// The as cast keeps only a PortablePageControl; any other portable view is stored as null.
        /// </summary>
        IPortableView INativeView.portableView { [MethodImpl(MethodImplOptions.NoInlining)] set => portableView = value as PortablePageControl; }

        public double alpha { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        public bool hidden { [MethodImpl(MethodImplOptions.NoInlining)] set => Hidden = value; }

        public jalrofen.drawing.rectangle frame { [MethodImpl(MethodImplOptions.NoInlining)] set => Frame = new CGRect((float)value.origin.x, (float)value.origin.y, (float)value.size.x, (float)value.size.y); }

        public jalrofen.drawing.color backgroundColor { [MethodImpl(MethodImplOptions.NoInlining)] set => BackgroundColor = value.toUIColor(); }

        public bool isAnimating { [MethodImpl(MethodImplOptions.NoInlining)] set => UserInteractionEnabled = !value; }

        public bool isMeasuring { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        public INativeView[] subviews { [MethodImpl(MethodImplOptions.NoInlining)] get => Subviews.Where(s => s is UIView _v && _v is NativeIosView).Select(s => (INativeView)s).ToArray(); }

        private Action valueChangedAction = null;

        private EventHandler pagerValueChangedEventHandler;

        public int pages {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => Pages = (nint)value;
        }

        /// <summary>
        /// UIKit's fitting size when the control is offered zero space, converted to a portable
        /// vector.
        /// </summary>
        public vectors.Vector requiredSize {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                var size = SizeThatFits(new CGSize(0, 0));
                return new vectors.Vector((double)size.Width, (double)size.Height);
            }
        }

        public jalrofen.drawing.color color {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => PageIndicatorTintColor = value.toUIColor();
        }

        public jalrofen.drawing.color currentPageColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => CurrentPageIndicatorTintColor = value.toUIColor();
        }

        public int currentPage {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => CurrentPage = (nint)value;
        }

        public Action valueChanged {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => valueChangedAction = value;
        }

        public bool acceptKeyboardEvents { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void addSubviews(INativeView[] views) {
            foreach (var v in views) {
                // Every child must be a NativeIosView; any other native view makes this cast throw
                // InvalidCastException.
                AddSubview((NativeIosView)v);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void removeSubview(INativeView view) {
            NativeIosView.removePortableSubview(view);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void invalidate() {
            NativeIosView._invalidate(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void relayout() {
            NativeIosView._relayout(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void create() {
            portableView.native();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void destroy() {
        }

        /// <summary>
        /// Each call builds and registers a new handler. valueChanged must be set before the user
        /// changes the page, since the handler invokes the stored action directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void wireEvents() {
            pagerValueChangedEventHandler = (_, __) => {
                valueChangedAction();
            };
            AddTarget(pagerValueChangedEventHandler, UIControlEvent.ValueChanged);
        }

        /// <summary>
        /// Removes only the handler from the latest wireEvents; the field is kept, so a second
        /// unwire passes the same handler to RemoveTarget again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void unwireEvents() {
            if (null != pagerValueChangedEventHandler) {
                RemoveTarget(pagerValueChangedEventHandler, UIControlEvent.ValueChanged);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void performHapticFeedback(HapticFeedback strength) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NativePageControl() {
        }
    }
}
