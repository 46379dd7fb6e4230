using ixtaro.drawing.structuredtext;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.design.equations
{
    internal static partial class EquationsPageRender
    {
        /// <summary>
        /// One row: its caption (the span or load it belongs to) at origin, and under it the equation's
        /// name followed by the equation, kept within the row's width.
        /// </summary>
        static void drawEquationRow(IGraphics g, double width, object caption, Vector origin, (string name, SumArray equation) view, Font font, SolidBrush brush, LightweightUserUnitsFacade userUnits)
        {
            var captionFont = font.scale(0.5);
            var lineHeight = Font.measureStringToSize("M", captionFont).y;
            g.drawText(caption?.ToString() ?? "", captionFont, brush, new point(origin.x, origin.y + lineHeight));
            var name = (view.name ?? "") + " ";
            g.drawText(name, captionFont, brush, new point(origin.x, origin.y + 2.5 * lineHeight));
            if (view.equation == null) return;
            var nameWidth = Font.measureStringToSize(name, captionFont).x;
            view.equation.maxWidth = width - origin.x - nameWidth;
            view.equation.draw(g, captionFont, brush, new point(origin.x + nameWidth, origin.y + 2.5 * lineHeight));
        }
    }
}
