using jalrofen.core.config;
using jalrofen.drawing;

namespace ixsavo.view.design.loadlist
{
    /// <summary>A cell's box: its background and border lines in a sub-theme's colours.</summary>
    internal static class CellBoxDrawing
    {
        extension(sub_theme t)
        {
            /// <summary>The sub-theme of a cell being edited: its border in the selection colour.</summary>
            public sub_theme emphasis => new sub_theme(background: t.background, border: theme.current.selected, text: t.text);
        }

        /// <summary>The box with its left, right and bottom lines as asked (no top line).</summary>
        public static void draw(this IGraphics g, rectangle r, sub_theme t, bool left, bool right, bool bottom)
        {
            if (t.background is color fill) g.fill(r, fill);
            var c = t.border ?? t.foreground;
            if (left) g.drawLine(r.topLeft, r.bottom_left, 1, c);
            if (right) g.drawLine(r.top_right, r.bottom_right, 1, c);
            if (bottom) g.drawLine(r.bottom_left, r.bottom_right, 1, c);
        }

        /// <summary>The box with all four lines.</summary>
        public static void draw(this IGraphics g, rectangle r, sub_theme t)
        {
            g.draw(r, t, true, true, true);
            g.drawLine(r.topLeft, r.top_right, 1, t.border ?? t.foreground);
        }
    }
}
