using System;
using System.Linq;
using CoreGraphics;
using Foundation;
using UIKit;
using jalrofen.view;

/// A user's finger on the iPad screen (1024x1366): a touch goes to the frontmost shown view at its point, as on iOS
/// (UIView.HitTest), and stays with that view until it lifts. Each gesture ends with the main loop run.
static class Finger {
    /// <summary>
    /// The key window is the one the app shows, and all points here are taken in its coordinates.
    /// </summary>
    static UIWindow window => UIApplication.SharedApplication.KeyWindow;

    /// The frontmost shown view at the screen point.
    public static UIView viewAt(double x, double y) => window.HitTest(new CGPoint(x, y), new UIEvent());

    /// The view's centre on the screen.
    public static CGPoint centre(IPortableView view) {
        var native = (UIView)view.nativeView;
        // Converting to a null view gives window coordinates, which are the screen's here, so the
        // centre can be fed straight to viewAt.
        return native.ConvertPointToView(new CGPoint(native.Frame.Width / 2, native.Frame.Height / 2), null);
    }

    /// <summary>
    /// Gives "none" when nothing was hit, so a failed tap still has a message.
    /// </summary>
    static string describe(UIView v) => v == null ? "none" : $"{v.GetType().Name} {v.ConvertPointToView(CGPoint.Empty, null)} {v.Frame.Size}";

    /// <summary>
    /// A tap is a zero-length drag: only TouchesBegan and TouchesEnded are sent, with no moves.
    /// </summary>
    public static void tap(double x, double y) => drag(x, y, x, y);

    /// Taps the view at its centre; fails when another view is frontmost there, or the view is not shown.
    public static void tap(IPortableView view) {
        var at = centre(view);
        var hit = viewAt(at.X, at.Y);
        // Walks up from the frontmost view. Reaching null means the view is neither that view nor
        // one of its ancestors, so a covered or hidden view fails here rather than being tapped.
        for (var v = hit; v != view.nativeView; v = v.Superview)
            if (v == null) throw new InvalidOperationException($"{view.GetType().Name} at ({at.X:0}, {at.Y:0}) cannot be tapped: the frontmost view there is {describe(hit)}");
        tap(at.X, at.Y);
    }

    /// Swipes the scroll view under the point sideways by dx (positive: its content moves left to show what lies to the
    /// right), as a finger's pan scrolls it on iOS.
    public static void scrollSideways(double x, double y, double dx) => swipe(x, y, dx, 0);

    /// Puts the finger down at the first point, moves it in a few steps to the second, and lifts it there.
    public static void drag(double x0, double y0, double x1, double y1, int steps = 4) {
        var view = viewAt(x0, y0);
        // With nothing at the point, the gesture is dropped silently.
        if (view == null) return;
        // Every touch goes to the view that was hit first, in that view's own coordinates, even
        // after the finger leaves it.
        CGPoint local(double x, double y) => window.ConvertPointToView(new CGPoint(x, y), view);
        NSSet touch(CGPoint at, CGPoint previous) => new NSSet(new UITouch(view, at, previous));
        var last = local(x0, y0);
        view.TouchesBegan(touch(last, last), new UIEvent());
        MainLoop.run();
        if (x0 != x1 || y0 != y1)
            for (var i = 1; i <= steps; i++) {
                // The steps split the path evenly and the last one lands exactly on the end: from
                // x 0 to 8 in 4 steps gives 2, 4, 6, 8.
                var next = local(x0 + (x1 - x0) * i / steps, y0 + (y1 - y0) * i / steps);
                view.TouchesMoved(touch(next, last), new UIEvent());
                MainLoop.run();
                last = next;
            }
        view.TouchesEnded(touch(last, last), new UIEvent());
        MainLoop.run();
    }

    /// Swipes the scroll view under the point by dy (positive: its content moves up to show what lies below), as a
    /// finger's pan scrolls it on iOS.
    public static void scroll(double x, double y, double dy) => swipe(x, y, 0, dy);

    /// The scroll view under the point scrolls by (dx, dy): its offset moves, within its content. The main loop runs after.
    static void swipe(double x, double y, double dx, double dy) {
        var view = viewAt(x, y);
        while (view is not null and not UIScrollView { ScrollEnabled: true }) view = view.Superview;
        var scrollView = (UIScrollView)view ?? throw new InvalidOperationException($"nothing scrolls at ({x:0}, {y:0})");
        // The largest offset is the content's overhang, and never below 0: content 3000 wide in a
        // frame 1024 wide gives maxX 1976.
        var (maxX, maxY) = (Math.Max(0, (double)(scrollView.ContentSize.Width - scrollView.Frame.Width)), Math.Max(0, (double)(scrollView.ContentSize.Height - scrollView.Frame.Height)));
        // The offset is set directly and clamped, so a swipe past the edge stops there without
        // bouncing, and no touches are sent.
        scrollView.ContentOffset = new CGPoint(Math.Clamp(scrollView.ContentOffset.X + dx, 0, maxX), Math.Clamp(scrollView.ContentOffset.Y + dy, 0, maxY));
        MainLoop.run();
    }
}
