using jalrofen.drawing;
using jalrofen.vectors;
using ixtaro.drawing.structuredtext;

namespace ixsavo.view.beam.length
{
    /// <summary> Writes a length label. </summary>
    static class LengthLabelDrawing
    {
        /// <summary> Writes the text with its top left corner at topLeft. </summary>
        public static void draw(this IGraphics g, StructuredText text, Vector topLeft) => g.stext(text, topLeft.x, topLeft.y);
    }
}
