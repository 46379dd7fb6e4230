// Part of the iOS stand-in (stubs/iOS): the on-screen keyboard. It shows while a text field or text view is the
// first responder, over the lower part of the main screen, and posts the notifications iOS posts.
using CoreGraphics;
using Foundation;

namespace UIKit
{
    public static class UIKeyboard
    {
        public static NSString DidShowNotification { get; } = new NSString("UIKeyboardDidShowNotification");
        public static NSString WillHideNotification { get; } = new NSString("UIKeyboardWillHideNotification");

        static CGRect frame;

        public static CGRect FrameEndFromNotification(NSNotification notification) => frame;

        internal static void show()
        {
            var screen = UIScreen.MainScreen.Bounds;
            frame = new CGRect(0, screen.Height * 2 / 3, screen.Width, screen.Height / 3);
            NSNotificationCenter.DefaultCenter.PostNotificationName(DidShowNotification, null);
        }

        internal static void hide()
        {
            NSNotificationCenter.DefaultCenter.PostNotificationName(WillHideNotification, null);
            frame = CGRect.Empty;
        }
    }
}
