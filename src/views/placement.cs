using jalrofen.drawing;
using jalrofen.vectors;

namespace jalrofen.view
{
    /// <summary>Where a parent lays a child out: the frame it gives it and how the child fills it.</summary>
    struct placement
    {
        public rectangle frame;
        public alignment alignment;
        public bool fillX, fillY;
    }

    enum alignment { top_leading, center, bottom_trailing }

    static class PlacementExtensions
    {
        /// <summary>The size the view would take at that width: its preferred size, its own height where it has none.</summary>
        public static (float width, float height) getNaturalSize(this IPortableView view, double width)
        {
            var preferred = view.preferredSize(width, 0, null);
            return ((float)width, (float)(preferred.y > 0 ? preferred.y : view.frame.height));
        }

        /// <summary>The smallest size the view may be given.</summary>
        public static (float width, float height) min_dims(this IPortableView view) => (0, 0);

        /// <summary>Takes the frame the parent's layout gives, its own height where it does not fill it and has one.</summary>
        public static void setFrameFromParentLayout(this IPortableView view, placement p)
        {
            var frame = p.frame;
            if (!p.fillX) frame.width = System.Math.Min(frame.width, view.getNaturalSize(frame.width).width);
            view.frame = frame;
        }
    }
}

namespace jalrofen.drawing
{
    static class RectangleSplits
    {
        /// <summary>Splits the rectangle: inner is the band height tall at top, inset by left and right; outer is the whole.</summary>
        public static void outin_f(this rectangle r, double top, double height, double left, double right, out rectangle inner, out rectangle outer)
        {
            inner = new rectangle(r.x + left, r.y + top, r.width - left - right, height);
            outer = r;
        }
    }
}
