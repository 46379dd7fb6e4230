/*
 * Converts the portable drawing types (colours, rectangles, points, fonts, paddings) into UIKit
 * and CoreGraphics ones. It also gives native views helpers for the main thread, removal, URLs and
 * the visible screen's title. The thread and URL helpers ignore the view they extend and go
 * straight to the current platform's UI framework.
 */
using System;
using System.Linq;
using CoreGraphics;
using Foundation;
using UIKit;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.core.ios.app;
using ixtaro.material.model;

namespace jalrofen.view
{
    /// <summary>Conversions between the portable types and UIKit's, and the native-view helpers the iOS classes share.</summary>
    static class NativeIosExtensions
    {
        /// <summary>
        /// Keeps the colour's own alpha; the overload below takes any alpha, with every channel a
        /// byte from 0 to 255.
        /// </summary>
        public static UIColor toUIColor(this color c) => c.toUIColor(c.a);
        public static UIColor toUIColor(this color c, byte alpha) => UIColor.FromRGBA(c.r, c.g, c.b, alpha);
        public static CGRect toCGRect(this rectangle r) => new CGRect(r.x, r.y, r.width, r.height);
        /// <summary>
        /// Converts the nfloat coordinates back to double.
        /// </summary>
        public static rectangle toRectangle(this CGRect r) => new rectangle((double)r.X, (double)r.Y, (double)r.Width, (double)r.Height);
        public static Vector toVector(this CGPoint p) => new Vector((double)p.X, (double)p.Y);
        public static UIFont toUIFont(this Font f) => UIFont.FromName(f.name, (nfloat)f.size);
        public static UIEdgeInsets toUIEdgeInsets(this Padding p) => new UIEdgeInsets((nfloat)p.top, (nfloat)p.left, (nfloat)p.bottom, (nfloat)p.right);

        /// <summary>
        /// Lets a colour be read as c.UIC, the same as c.toUIColor().
        /// </summary>
        extension(color c) {
            public UIColor UIC => c.toUIColor();
        }

        public static void runOnMainThreadAsync(this UIView view, Action action) => Platform.Current.UIFramework.runOnMainThreadAsync(action);
        public static void runOnMainThreadAsync(this INativeView view, Action action) => Platform.Current.UIFramework.runOnMainThreadAsync(action);

        /// <summary>
        /// view.self must be a UIView, or the cast throws.
        /// </summary>
        public static void removeFromParent(this INativeView view) => ((UIView)view.self).RemoveFromSuperview();

        public static void removeSubviews(this UIView view)
        {
            foreach (var subview in view.Subviews) subview.RemoveFromSuperview();
        }

        /// <summary>The view as a native view: itself when it is one, else a plain reference to it.</summary>
        public static INativeView asNative(this UIView view) => view as INativeView ?? new NativeIosViewReference(view);

        public static void openUrl(this INativeView view, IxtaroUrl url) => Platform.Current.UIFramework.openUrl(url.ToString());

        /// <summary>
        /// Null when no controller is visible.
        /// </summary>
        extension(INativeView view) {
            /// <summary>The title of the screen the user sees.</summary>
            public string viewTitle => IosPlatform.currentVisibleController?.Title;
        }
    }
}
