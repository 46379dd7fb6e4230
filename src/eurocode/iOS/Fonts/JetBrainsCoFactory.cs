using jalrofen.drawing;

namespace ixtaro.iOS
{
    /// <summary>The app's text fonts (JetBrains Mono), by weight and size.</summary>
    static class JetBrainsCoFactory
    {
        public static Font ScaledFontRef(string weight, double size = 10) =>
            new Font("JetBrainsMono-" + weight, size, weight == "Bold" ? Font.Weight.Bold : weight == "Medium" ? Font.Weight.Medium : Font.Weight.Regular);
    }
}
