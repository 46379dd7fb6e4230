// Part of the iOS stand-in (stubs/iOS): touches, presses and events as the system would hand them to a view.
using CoreGraphics;
using Foundation;

namespace UIKit
{
    public class UIEvent : NSObject { }
    public class UIPressesEvent : UIEvent { }

    public class UITouch : NSObject
    {
        readonly CGPoint location, previous;
        readonly UIView view;
        public UITouch(UIView view, CGPoint location, CGPoint previousLocation) { this.view = view; this.location = location; previous = previousLocation; }
        public UIView View => view;
        public CGPoint LocationInView(UIView inView) => convert(location, inView);
        public CGPoint PreviousLocationInView(UIView inView) => convert(previous, inView);

        /// <summary>
        /// Null gives the view's own point; UIKit gives window coordinates.
        /// </summary>
        CGPoint convert(CGPoint p, UIView inView) => inView == null || inView == view ? p : view.ConvertPointToView(p, inView);
    }

    public class UIKey : NSObject
    {
        public UIKey(UIKeyboardHidUsage keyCode) { KeyCode = keyCode; }
        public UIKeyboardHidUsage KeyCode { get; }
    }

    public class UIPress : NSObject
    {
        public UIPress(UIKey key) { Key = key; }
        public UIKey Key { get; }
    }
}
