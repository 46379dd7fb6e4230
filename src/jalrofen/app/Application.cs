using jalrofen.drawing;

namespace jalrofen.app
{
    /// <summary>The running app as the editors' renderers ask it: the density of its display.</summary>
    class Application
    {
        public static Application shared { get; } = new Application();

        /// <summary>Points (logical pixels) per inch of the screen: an iPad's or an iPhone's.</summary>
        public double logicalPixelsPerInch => Platform.Current.Device.IsTablet ? 132 : 163;
    }

    /// <summary>The app's theme colours, as the editors name them.</summary>
    static class Theme
    {
        public static class Colors
        {
            public static color accent => jalrofen.core.config.theme.current.accent;
        }
    }
}
