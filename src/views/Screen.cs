namespace jalrofen.view
{
    /// <summary>The screen's margins the views keep clear.</summary>
    static class Screen
    {
        /// <summary>The status bar's height over the top of the screen.</summary>
        public const double topMargin = 20;

        /// <summary>The screen's size in points.</summary>
        public static double width => jalrofen.app.Platform.Current.Device.MainScreenWidth / jalrofen.app.Platform.Current.Device.DeviceScreenScale;
        public static double height => jalrofen.app.Platform.Current.Device.MainScreenHeight / jalrofen.app.Platform.Current.Device.DeviceScreenScale;
    }
}
