// Part of the iOS stand-in: UIKit's orientation helpers.
namespace UIKit
{
    public static class UIInterfaceOrientationExtensions
    {
        public static bool IsPortrait(this UIInterfaceOrientation orientation) =>
            orientation == UIInterfaceOrientation.Portrait || orientation == UIInterfaceOrientation.PortraitUpsideDown;
    }
}
