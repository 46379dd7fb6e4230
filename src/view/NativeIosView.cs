/*
 * UIKit view backing a portable view, which it holds only weakly. It forwards touches to the
 * portable view's iOS input bindings and draws through the portable view when UIKit asks it to. It
 * relays out the portable view when its size changes or a layout was requested. Its static helpers
 * queue invalidation, relayout and subview changes on the main thread and recurse into child
 * native views. Once the first touch sets onTouchesBeganFired, layout passes queue safeRelayout
 * instead and trait changes stop relaying out.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using CoreGraphics;
using Foundation;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.model;
using jalrofen.model.config;
using jalrofen.vectors;
using UIKit;

namespace jalrofen.view {
    internal class NativeIosView: UIView, IPlainNativeView, IPlainNativeGroupView {
        /// <summary>
        /// The weak reference keeps the native view from holding its portable owner alive;
        /// NativeIosViewStrongReference adds a strong one for cases where that is wanted.
        /// </summary>
        [Weak] private IPortableView portableViewVariable;

        /// <summary>
        /// Virtual so that the strong-reference subclass can also keep its own strong copy.
        /// </summary>
        virtual public IPortableView portableView {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => portableViewVariable = value;
        }

        public double alpha {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Alpha is applied as a white background carrying that alpha (0.5 gives
                // half-transparent white) rather than as the view's Alpha, so it replaces any
                // backgroundColor set before.
                BackgroundColor = color.white.toUIColor(0xFF).ColorWithAlpha((float) value); // adding color manually
            }
        }

        public bool hidden { [MethodImpl(MethodImplOptions.NoInlining)] set => Hidden = value; }

        public rectangle frame {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => Frame = new CGRect((float) value.origin.x, (float) value.origin.y, (float) value.size.x, (float) value.size.y);
        }

        /// <summary>
        /// Set by the first TouchesBegan and not cleared in this class; from then on LayoutSubviews
        /// queues safeRelayout without comparing sizes, and trait changes no longer relayout.
        /// </summary>
        public bool onTouchesBeganFired = false;

        /// <summary>
        /// When true, TouchesCancelled skips the input callback but still turns off user
        /// interaction.
        /// </summary>
        public bool silenceOnTouchesCancelled = false;

        /// <summary>
        /// Uses the colour's own alpha, unlike the alpha setter, which always uses white.
        /// </summary>
        public color backgroundColor { [MethodImpl(MethodImplOptions.NoInlining)] set => BackgroundColor = value.toUIColor(value.a); }

        /// <summary>
        /// Touches are blocked for as long as an animation runs.
        /// </summary>
        public bool isAnimating { [MethodImpl(MethodImplOptions.NoInlining)] set => UserInteractionEnabled = !value; }

        public bool isMeasuring { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Only children that are NativeIosView, subclasses included, count; any other UIKit
        /// subviews are left out.
        /// </summary>
        public INativeView[] subviews { [MethodImpl(MethodImplOptions.NoInlining)] get => Subviews.Where(s => s is UIView _v && _v is NativeIosView).Select(s => (INativeView) s).ToArray(); }

        public bool acceptKeyboardEvents { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Last bounds size a relayout ran for; it is null until the first relayout, so the first
        /// layout pass always differs from it.
        /// </summary>
        private Vector? _previousSize = null;
        /// <summary>The portable view asked for a layout pass (setNeedsLayout): it is laid out though its size stayed.</summary>
        private bool layoutRequested;

        /// <summary>
        /// On a trait change, the portable view is relaid out only when the bounds size differs
        /// from the last laid-out size, and only until the first touch has begun.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void TraitCollectionDidChange(UITraitCollection previousTraitCollection) {
            base.TraitCollectionDidChange(previousTraitCollection);

            if (true == DebugLocal.Debug) {
                PlatformUtils.log("INFO: DEBUG viewport size bug fix");
            }

            if (false == onTouchesBeganFired) {
                var size = new vectors.Vector((double) Bounds.Width, (double) Bounds.Height);
                if (size != _previousSize) {
                    portableViewVariable.relayout();
                    _previousSize = size;
                }
            }
        }

        /// <summary>
        /// Calls native() on the portable view and discards the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void create() {
            portableViewVariable.native();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void destroy() {
        }

        private bool backup__userInteractionEnabled = false;

        /// <summary>
        /// Saves the current interaction flag before forcing it on, so that unwireEvents can
        /// restore it. Calling wireEvents twice without unwireEvents in between overwrites the
        /// saved value with true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void wireEvents() {
            backup__userInteractionEnabled = UserInteractionEnabled;
            UserInteractionEnabled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void unwireEvents() {
            UserInteractionEnabled = backup__userInteractionEnabled;
        }

        /// <summary>
        /// Only the first touch in the set is used; its previous and current locations in this
        /// view's coordinates go to the iOS input bindings. Any failure, an empty set included, is
        /// logged and swallowed here. base is not called, so UIKit does not pass the touch on up
        /// the responder chain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void TouchesBegan(NSSet touches, UIEvent evt) {
            // Set before the try, so it stays true even when forwarding the touch fails.
            onTouchesBeganFired = true;
            try {
                var t = touches.FirstOrDefault();
                if (null == t) {
                    throw new Exception($"<hypel_system>");
                }
                var pt = (UITouch)t;
                var p = pt.PreviousLocationInView(this);
                var preloc = new vectors.Vector((double) p.X, (double) p.Y);
                var tap_location = pt.LocationInView(this).toVector();
                
                ((bindings.IosInput)portableViewVariable.bindings().input)._onTouchesBegan(portableViewVariable, tap_location, preloc);
            }
            catch (Exception e) {
                PlatformUtils.log($"EXCEPTION: jalrofen.view.NativeIosView::TouchesBegan::onTouchesBeganFired");
            }
        }

        /// <summary>
        /// Forwards the first touch's end location to the input bindings. An empty touch set throws
        /// here instead of being logged, and base is not called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void TouchesEnded(NSSet touches, UIEvent evt) {
            var t = touches.FirstOrDefault();
            if (null == t) {
                throw new Exception($"<hypel_system>");
            }
            var pt = (UITouch) t;
            var tap_location = pt.LocationInView(this).toVector();

            ((bindings.IosInput) portableViewVariable.bindings().input)._onTouchesEnded(portableViewVariable, tap_location);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void TouchesMoved(NSSet touches, UIEvent evt) {
            var t = touches.FirstOrDefault();
            if (null == t) {
                throw new Exception($"<hypel_system>");
            }
            var pt = (UITouch) t;
            var p = pt.PreviousLocationInView(this);
            var preloc = new vectors.Vector((double) p.X, (double) p.Y);
            var tap_location = pt.LocationInView(this).toVector();

            ((bindings.IosInput) portableViewVariable.bindings().input)._onTouchesMoved(portableViewVariable, tap_location, preloc);
        }

        /// <summary>
        /// The cancel location goes to the input bindings unless silenceOnTouchesCancelled is set,
        /// and a failure while forwarding is logged rather than rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void TouchesCancelled(NSSet touches, UIEvent evt) {
            var t = touches.FirstOrDefault();
            if (null == t) {
                throw new Exception($"<hypel_system>");
            }
            var pt = (UITouch) t;
            var tap_location = pt.LocationInView(this).toVector();

            if (false == silenceOnTouchesCancelled) {
                try {
                    ((bindings.IosInput) portableViewVariable.bindings().input)._onTouchesCancelled(portableViewVariable, tap_location);
                }
                catch (Exception e) {
                    PlatformUtils.log($"WARNING: jalrofen.view.NativeIosView::TouchesCancelled::<nativeState>");
                }
            }

            // Interaction stays off after a cancel until something sets it again, such as
            // wireEvents or isAnimating = false.
            UserInteractionEnabled = false;
        }

        /// <summary>
        /// Once any touch has begun, every layout pass queues safeRelayout and skips the size
        /// check. Before that, relayout runs only when the size changed or relayout() was
        /// requested. Example: two passes at 320×480 relayout only on the first, unless relayout()
        /// set layoutRequested in between.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LayoutSubviews() {
            base.LayoutSubviews();

            if (onTouchesBeganFired) {
                BeginInvokeOnMainThread(() => portableViewVariable.safeRelayout());
                return;
            }

            {
                var nextSize = new vectors.Vector((double) Bounds.Width, (double) Bounds.Height);
                if (nextSize != _previousSize || layoutRequested) {
                    // Cleared before relaying out, so a relayout() call made during the relayout
                    // asks for yet another pass.
                    layoutRequested = false;
                    portableViewVariable.relayout();
                    _previousSize = nextSize;
                }
            }
        }

        /// <summary>
        /// Wraps the current UIKit graphics context so the portable view can paint into it; UIKit
        /// calls Draw after SetNeedsDisplay, which is what draw and _invalidate queue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Draw(CGRect rect) {
            base.Draw(rect);

            var o = new NativeIosGraphics(UIGraphics.GetCurrentContext());

            portableViewVariable.draw(o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void invalidate() {
            _invalidate(this);
        }

        /// <summary>
        /// The flag makes the next LayoutSubviews relayout the portable view even at an unchanged
        /// size; _relayout then triggers that pass and recurses into the children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void relayout() {
            layoutRequested = true;
            _relayout(this);
        }

        /// <summary>
        /// Adds the children at once on the calling thread, unlike addPortableSubviews, which
        /// queues; each child's self must be a UIView or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void addSubviews(INativeView[] views) {
            foreach (var child in views) {
                AddSubview((UIView)child.self);
            }
        }

        /// <summary>
        /// Removal is queued on the main thread and left to the child's own removeFromParent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void removeSubview(INativeView view) {
            BeginInvokeOnMainThread(() => {
                view.removeFromParent();
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void draw(INativeView view) {
            view.runOnMainThreadAsync(() => {
                ((NativeIosView)view).SetNeedsDisplay();
            });
        }

        /// <summary>
        /// Runs on the parent's main-thread queue; a child that is not a NativeIosView throws
        /// inside the queued action, after the earlier children were already added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void addPortableSubviews(INativeView parent, INativeView[] views) {
            parent.runOnMainThreadAsync(() => {
                var parentView = (NativeIosView)parent;

                foreach (var child in views) {
                    if (child is NativeIosView s) {
                        parentView.AddSubview(s);
                    }
                    else {
                        throw new Exception("todo");
                    }
                }
            });
        }

        /// <summary>
        /// Clears the view's own subviews first, then detaches the view from its parent, both in
        /// one queued action.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void removePortableSubview(INativeView view) {
            view.runOnMainThreadAsync(() => {
                var v = (NativeIosView)view;
                v.removeSubviews();
                v.RemoveFromSuperview();
            });
        }

        /// <summary>
        /// Marks the view for redraw, then calls invalidate on each NativeIosView child, which
        /// queues the same work for that child, so a subtree is redrawn one queue hop per level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _invalidate(UIView view) {
            view.runOnMainThreadAsync(() => {
                view.SetNeedsDisplay();
                foreach (var p in view.Subviews.Where(_ => _ is UIView v && v is NativeIosView).Select(_ => (INativeView)_)) {
                    p.invalidate();
                }
            });
        }

        /// <summary>
        /// SetNeedsLayout followed by LayoutIfNeeded runs LayoutSubviews right away; then each
        /// NativeIosView child, strong-reference ones included, is relaid out the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _relayout(UIView view) {
            view.runOnMainThreadAsync(() => {
                view.SetNeedsLayout();
                view.LayoutIfNeeded();

                foreach (var p in view.Subviews
                    .Where(_ => _ is UIView v && v is NativeIosView || _ is NativeIosViewStrongReference)
                    .Select(_ => (INativeView)_)) {
                    p.relayout();
                }
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void performHapticFeedback(HapticFeedback strength) {
        }

        private NativePanGestureRecognizer panningInterceptor;

        /// <summary>
        /// The recognizer cancels this view's touches once it recognizes a pan, so the Touches
        /// handlers receive TouchesCancelled for that touch. Each call adds another recognizer and
        /// replaces the field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void captureAllPanning() {
            panningInterceptor = new NativePanGestureRecognizer(this);
            panningInterceptor.Enabled = true;
            panningInterceptor.CancelsTouchesInView = true;
            AddGestureRecognizer(panningInterceptor);
        }

        private bool gestureEnabled = false;

        /// <summary>
        /// The pan handler moves the view by the translation since the last callback and then
        /// resets the translation to zero, so movements add up without counting twice. The pinch
        /// handler multiplies the transform by the scale and resets the scale to 1 for the same
        /// reason. Example: two callbacks at 1.1 scale the view to 1.21.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void enableGestures() {
            if(true == gestureEnabled) {
                return;
            }
            gestureEnabled = true;

            var panRecognizer = new UIPanGestureRecognizer(recognizer => {
                var _recognizer = (UIPanGestureRecognizer) recognizer;
                var viewToDrag = _recognizer.View;
                var translation = _recognizer.TranslationInView(viewToDrag);

                var newCenter = new CGPoint(viewToDrag.Center.X + translation.X, viewToDrag.Center.Y + translation.Y);
                viewToDrag.Center = newCenter;
                _recognizer.SetTranslation(new CGPoint(0, 0), viewToDrag);
                _recognizer.MaximumNumberOfTouches = 1;
                _recognizer.MinimumNumberOfTouches = 1;
            });

            var pinchRecognizer = new UIPinchGestureRecognizer(recognizer => {
                var _recognizer = (UIPinchGestureRecognizer) recognizer;
                var viewToDrag = _recognizer.View;

                viewToDrag.Transform = CGAffineTransform.Scale(viewToDrag.Transform, _recognizer.Scale, _recognizer.Scale);
                _recognizer.Scale = 1;
            });

            // Recognizers are attached on the main thread; gestureEnabled is already set, so a
            // second call returns even before they are attached.
            BeginInvokeOnMainThread(() => {
                AddGestureRecognizer(panRecognizer);
                AddGestureRecognizer(pinchRecognizer);
            });
        }
    }
}
