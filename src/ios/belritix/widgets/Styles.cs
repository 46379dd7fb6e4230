using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;

namespace jalrofen.view {
    /// <summary>What a widget reads from a stylesheet and a theme, with a fallback where they leave it open.</summary>
    internal static class Styles {
        public enum fallbackForeground { main }

        public static double? styleSingleLineHeight(stylesheet? style) => style?.Font is Font f ? Font.measureStringToSize("Mg", f).y : null;
        public static Font fontManual(stylesheet? style) => style?.Font ?? Font.Default;
        public static color styleForeground(theme theme, fallbackForeground fallback) => theme.normal.text.ForegroundColor ?? theme.foreground;
        public static color styleSecondaryForeground(theme theme, fallbackForeground fallback) => theme.secondary_text_color;
    }
}
