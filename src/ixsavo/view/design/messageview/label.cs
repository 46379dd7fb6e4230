using jalrofen.drawing;

namespace jalrofen.core.primitives {
    /// <summary>A text and the font it is drawn in.</summary>
    record struct label(string text, Font font);
}
