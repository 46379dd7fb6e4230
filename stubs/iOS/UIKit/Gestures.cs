// Part of the iOS stand-in (stubs/iOS): gesture recognizers. Nothing recognizes gestures here; targets are kept.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CoreGraphics;
using Foundation;

namespace UIKit
{
    public class UIGestureRecognizer : NSObject
    {
        public class Token : NSObject { internal Action action; }
        readonly List<Token> targets = new List<Token>();

        public UIGestureRecognizer() { }
        public UIGestureRecognizer(Action<UIGestureRecognizer> action) { AddTarget(() => action(this)); }
        public UIView View { get; internal set; }
        public bool Enabled { get; set; } = true;
        public bool CancelsTouchesInView { get; set; } = true;
        public UIGestureRecognizerState State { get; set; }
        public Token AddTarget(Action action) { var t = new Token { action = action }; targets.Add(t); return t; }
        public void RemoveTarget(Token token) => targets.Remove(token);
        /// <summary>Keeps the target's method exported under the selector, called with the recognizer.</summary>
        public Token AddTarget(NSObject target, ObjCRuntime.Selector action) =>
            AddTarget(() => target.GetType().GetMethods()
                .FirstOrDefault(m => m.GetCustomAttribute<ExportAttribute>()?.Selector == action.Name)
                ?.Invoke(target, new object[] { this }));
        /// <summary>
        /// Always (0, 0) here; UIKit gives the gesture's location in the view's coordinates.
        /// </summary>
        public CGPoint LocationInView(UIView view) => CGPoint.Empty;
    }

    public class UIPanGestureRecognizer : UIGestureRecognizer
    {
        CGPoint translation;
        public UIPanGestureRecognizer() { }
        public UIPanGestureRecognizer(Action<UIGestureRecognizer> action) : base(action) { }
        public nuint MaximumNumberOfTouches { get; set; } = nuint.MaxValue;
        public nuint MinimumNumberOfTouches { get; set; } = 1;
        public CGPoint TranslationInView(UIView view) => translation;
        public void SetTranslation(CGPoint translation, UIView view) => this.translation = translation;
    }

    public class UIScreenEdgePanGestureRecognizer : UIPanGestureRecognizer
    {
        public UIScreenEdgePanGestureRecognizer() { }
        public UIScreenEdgePanGestureRecognizer(Action<UIGestureRecognizer> action) : base(action) { }
        public UIRectEdge Edges { get; set; }
    }

    public class UIPinchGestureRecognizer : UIGestureRecognizer
    {
        public UIPinchGestureRecognizer(Action<UIGestureRecognizer> action) : base(action) { }
        public nfloat Scale { get; set; } = 1;
    }

    public class UIImpactFeedbackGenerator : NSObject
    {
        public UIImpactFeedbackGenerator(UIImpactFeedbackStyle style) { Style = style; }
        public UIImpactFeedbackStyle Style { get; }
        public void Prepare() { }
        public void ImpactOccurred() { }
    }

    public class UIDevice : NSObject
    {
        public static UIDevice CurrentDevice { get; } = new UIDevice();
        /// <summary>
        /// Settable here and Pad at start; UIKit's idiom is read-only.
        /// </summary>
        public UIUserInterfaceIdiom UserInterfaceIdiom { get; set; } = UIUserInterfaceIdiom.Pad;
        public UIInterfaceOrientation Orientation { get; set; } = UIInterfaceOrientation.Portrait;
        public string Model => UserInterfaceIdiom == UIUserInterfaceIdiom.Pad ? "iPad" : "iPhone";
        public string SystemName => "iOS";
        public string SystemVersion => "17.0";
    }
}
