// Part of the iOS stand-in (stubs/iOS): UIResponder and UIView. Layout and display requests are run on the
// main loop as on iOS; a display pass hands Draw a CGContext that records nothing and shows nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using Foundation;

namespace UIKit
{
    public class UIResponder : NSObject
    {
        public virtual bool CanBecomeFirstResponder => false;
        public virtual bool ResignFirstResponder() => true;
        /// <summary>Who gets the touches this responder does not handle (a view's superview), as on iOS.</summary>
        public virtual UIResponder NextResponder => null;
        public virtual void TouchesBegan(NSSet touches, UIEvent evt) => NextResponder?.TouchesBegan(touches, evt);
        public virtual void TouchesMoved(NSSet touches, UIEvent evt) => NextResponder?.TouchesMoved(touches, evt);
        public virtual void TouchesEnded(NSSet touches, UIEvent evt) => NextResponder?.TouchesEnded(touches, evt);
        public virtual void TouchesCancelled(NSSet touches, UIEvent evt) => NextResponder?.TouchesCancelled(touches, evt);
        public virtual void PressesBegan(NSSet<UIPress> presses, UIPressesEvent evt) { }
        public virtual void MotionEnded(UIEventSubtype motion, UIEvent evt) { }
    }

    public class UIView : UIResponder
    {
        readonly List<UIView> subviews = new List<UIView>();
        readonly List<UIGestureRecognizer> recognizers = new List<UIGestureRecognizer>();
        CGRect frame;
        bool needsLayout, needsDisplay;

        public UIView() { }
        public UIView(CGRect frame) { this.frame = frame; }

        public virtual CGRect Frame {
            get => frame;
            set {
                var resized = value.Size != frame.Size;
                frame = value;
                if (resized) { SetNeedsLayout(); SetNeedsDisplay(); }
            }
        }
        /// <summary>
        /// The origin is always zero and an origin that is set is dropped, while UIKit keeps the
        /// bounds origin; in this stub a scroll view's offset goes through ContentOrigin instead.
        /// </summary>
        public CGRect Bounds {
            get => new CGRect(CGPoint.Empty, frame.Size);
            set => Frame = new CGRect(frame.Location, value.Size);
        }
        public CGPoint Center {
            get => new CGPoint(frame.X + frame.Width / 2, frame.Y + frame.Height / 2);
            set => Frame = new CGRect(value.X - frame.Width / 2, value.Y - frame.Height / 2, frame.Width, frame.Height);
        }
        public CGAffineTransform Transform { get; set; } = CGAffineTransform.MakeIdentity();
        public bool Hidden { get; set; }
        public nfloat Alpha { get; set; } = 1;
        public UIColor BackgroundColor { get; set; }
        public bool UserInteractionEnabled { get; set; } = true;
        public bool ClipsToBounds { get; set; }
        public UITraitCollection TraitCollection { get; } = new UITraitCollection();
        public UIView Superview { get; private set; }
        /// <summary>
        /// In UIKit the next responder of a controller's root view is that controller, not the
        /// superview; here it is always the superview.
        /// </summary>
        public override UIResponder NextResponder => Superview;
        public UIView[] Subviews => subviews.ToArray();
        public UIWindow Window => this as UIWindow ?? Superview?.Window;

        public void AddSubview(UIView view)
        {
            view.RemoveFromSuperview();
            subviews.Add(view);
            view.Superview = this;
            view.SetNeedsLayout();
            view.SetNeedsDisplay();
        }

        public void SendSubviewToBack(UIView view)
        {
            if (subviews.Remove(view)) subviews.Insert(0, view);
        }

        public void RemoveFromSuperview()
        {
            Superview?.subviews.Remove(this);
            Superview = null;
        }

        public void SetNeedsLayout()
        {
            if (needsLayout) return;
            needsLayout = true;
            MainLoop.post(LayoutIfNeeded);
        }

        public void LayoutIfNeeded()
        {
            if (!needsLayout) return;
            needsLayout = false;
            LayoutSubviews();
        }

        public void SetNeedsDisplay()
        {
            if (needsDisplay) return;
            needsDisplay = true;
            MainLoop.post(() => {
                if (!needsDisplay) return;
                needsDisplay = false;
                var context = new CGContext();
                context.ClipToRect(Bounds);
                UIGraphics.PushContext(context);
                try { Draw(Bounds); } finally { UIGraphics.PopContext(); }
            });
        }

        /// <summary>Where this view's content starts in its own coordinates (a scroll view's offset).</summary>
        internal virtual CGPoint ContentOrigin => CGPoint.Empty;

        public virtual bool PointInside(CGPoint point, UIEvent uievent) =>
            point.X >= ContentOrigin.X && point.Y >= ContentOrigin.Y && point.X < ContentOrigin.X + frame.Width && point.Y < ContentOrigin.Y + frame.Height;

        /// <summary>The frontmost shown view at the point (in this view's coordinates), as iOS finds the view a touch
        /// goes to: hidden, transparent or non-interactive views and what lies outside its parent are passed over.</summary>
        public virtual UIView HitTest(CGPoint point, UIEvent uievent)
        {
            if (Hidden || !UserInteractionEnabled || Alpha < 0.01 || !PointInside(point, uievent)) return null;
            for (var i = subviews.Count - 1; i >= 0; i--) {
                var s = subviews[i];
                var hit = s.HitTest(new CGPoint(point.X - s.frame.X + s.ContentOrigin.X, point.Y - s.frame.Y + s.ContentOrigin.Y), uievent);
                if (hit != null) return hit;
            }
            return this;
        }

        /// <summary>The point (in this view's coordinates) in the given view's coordinates, or the window's when null.</summary>
        public CGPoint ConvertPointToView(CGPoint point, UIView toView)
        {
            nfloat x = point.X, y = point.Y;
            for (var v = this; v != null; v = v.Superview) { x += v.frame.X - v.ContentOrigin.X; y += v.frame.Y - v.ContentOrigin.Y; }
            for (var v = toView; v != null; v = v.Superview) { x -= v.frame.X - v.ContentOrigin.X; y -= v.frame.Y - v.ContentOrigin.Y; }
            return new CGPoint(x, y);
        }

        public virtual void LayoutSubviews() { }
        public virtual void Draw(CGRect rect) { }
        public virtual CGSize SizeThatFits(CGSize size) => frame.Size;
        public virtual void TraitCollectionDidChange(UITraitCollection previousTraitCollection) { }
        /// <summary>
        /// Returns true without resigning any first responder, while UIKit makes the view or a
        /// subview resign and reports whether it did.
        /// </summary>
        public bool EndEditing(bool force) => true;

        public UIGestureRecognizer[] GestureRecognizers => recognizers.ToArray();
        public void AddGestureRecognizer(UIGestureRecognizer recognizer) { recognizers.Add(recognizer); recognizer.View = this; }
        public void RemoveGestureRecognizer(UIGestureRecognizer recognizer) { recognizers.Remove(recognizer); recognizer.View = null; }

        public static bool AnimationsEnabled { get; set; } = true;
        /// <summary>
        /// Runs the changes and the completion at once, ignoring the duration and
        /// AnimationsEnabled, while UIKit animates over the duration and calls the completion
        /// afterwards.
        /// </summary>
        public static void Animate(double duration, Action animation, Action completion = null)
        {
            animation();
            completion?.Invoke();
        }
    }

    public class UITraitCollection : NSObject
    {
        public UIUserInterfaceStyle UserInterfaceStyle { get; set; } = UIUserInterfaceStyle.Light;
    }
}
