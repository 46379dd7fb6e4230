using System;
using UIKit;

namespace jalrofen.view {
    /// <summary>Sizes of the device's screen, in points.</summary>
    internal static class Metrics {
        public static double screenWidth => UIScreen.MainScreen.Bounds.Width;
        public static double shortSide => Math.Min(screenWidth, UIScreen.MainScreen.Bounds.Height);
    }
}
