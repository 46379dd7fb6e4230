using jalrofen.drawing;
using jalrofen.vectors;

namespace frame.view.editor.render {
    internal static partial class NodeReactionRender {
        static readonly Font reactionFont = new("Helvetica-Bold", 12, Font.Weight.Bold);

        /// <summary>A reaction's label, its text starting at the point, on a backing that keeps it readable over the frame.</summary>
        static void drawReaction(IGraphics g, Vector drawPt, string text, color textColor) {
            var size = Font.measureStringToSize(text, reactionFont);
            g.fillRectangle(new rectangle(drawPt.x - 2, drawPt.y - size.y, size.x + 4, size.y + 2), jalrofen.core.config.theme.current.bg.withAlpha(0.8));
            g.drawText(text, reactionFont, new SolidBrush(textColor), drawPt);
        }
    }
}
