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

        /// <summary>
        /// A field-by-field copy; the modifiers array and the delegates are shared with p, not
        /// copied.
        /// </summary>
        public placement(placement p) { this = p; }
        public double width { get => frame.width; set => frame.width = value; }
        /// <summary>The height the parent gives; given, the view takes it rather than its natural height.</summary>
        public double height { get => frame.height; set { frame.height = value; fixedHeight = true; } }
        /// <summary>
        /// Set only by the height setter; writing frame.height directly leaves it false.
        /// </summary>
        public bool fixedHeight;
        /// <summary>The view's place among its siblings in the parent's flow.</summary>
        public int? zIndex;
        /// <summary>
        /// Returns a changed copy; this placement keeps its zIndex.
        /// </summary>
        public placement merge(int zIndex) { var p = this; p.zIndex = zIndex; return p; }

        /// <summary>What runs on the view (and on the placement) before it is placed.</summary>
        public System.Action<IPortableView>[] modifiers;
        public System.Func<placement, placement> placementModifier;
        /// <summary>
        /// Replaces any modifiers already set; it does not add to them.
        /// </summary>
        public placement applyModifier(params System.Action<IPortableView>[] modifiers) { var p = this; p.modifiers = modifiers; return p; }
        /// <summary>
        /// a and b become the modifiers and c the placementModifier.
        /// </summary>
        public placement applyModifier(System.Action<IPortableView> a, System.Action<IPortableView> b, System.Func<placement, placement> c) { var p = applyModifier(a, b); p.placementModifier = c; return p; }

        /// <summary>The parent's flow: it puts the view after the ones placed before it (none: the view takes the frame).</summary>
        public System.Func<IPortableView, placement, rectangle> flow;

        /// <summary>A box's margins, paddings, offset and sizing rule (offset and margins move the frame; FILL_X_KEEP_HEIGHT takes max_width).</summary>
        public int max_left_margin, max_top_margin, max_width, padding_left, padding_right, padding_top, padding_bottom, margin_left, margin_right, margin_top, margin_bottom;
        public System.Numerics.Vector3 scale;
        public jalrofen.drawing.Point offset;
        public size_rule rule;
        public displays display;
    }

    enum size_rule { NATURAL, FILL_X_KEEP_HEIGHT }
    enum displays { block, inline }

    enum alignment { top_leading, center, bottom_trailing, leading }

    static class PlacementExtensions
    {
        /// <summary>The size the view would take at that width: its preferred size, its own height where it has none.</summary>
        public static (float width, float height) getNaturalSize(this IPortableView view, double width)
        {
            var preferred = view.preferredSize(width, 0, null);
            // The width comes back as given. The height falls back to the current frame's height
            // when the preferred height is not positive.
            return ((float)width, (float)(preferred.y > 0 ? preferred.y : view.frame.height));
        }

        public static rectangle getFrame(this IPortableView view) => view.frame;

        /// <summary>The smallest size the view may be given.</summary>
        public static (float width, float height) min_dims(this IPortableView view) => (0, 0);

        /// <summary>Takes the frame the parent's layout gives (its height as given), no wider than its natural width where it does not fill the width.</summary>
        public static void setFrameFromParentLayout(this IPortableView view, placement p)
        {
            // Modifiers run first, in order, on the view itself. Null means none.
            foreach (var modifier in p.modifiers ?? new System.Action<IPortableView>[0]) modifier(view);
            // This may change any field read below, flow included.
            if (p.placementModifier != null) p = p.placementModifier(p);
            // With a flow, the offset, margins, rule and fillX below are not applied.
            if (p.flow != null) { view.frame = p.flow(view, p); return; }
            // Only the left and top margins move the frame here: offset x 5 with margin_left 10
            // shifts it by 15.
            var frame = p.frame.offsetBy(new Vector(p.offset.x + p.margin_left, p.offset.y + p.margin_top));
            // A max_width of zero or less keeps the frame's own width.
            if (p.rule == size_rule.FILL_X_KEEP_HEIGHT && p.max_width > 0) frame.width = p.max_width;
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
            // The inner width can go negative when left + right exceed r.width. Width 100 with
            // left 10 and right 20 gives 70.
            inner = new rectangle(r.x + left, r.y + top, r.width - left - right, height);
            outer = r;
        }

        public static double getMaxY(this rectangle r) => r.bottom;

        /// <summary>A rectangle as wide as given, as tall as the aspect (height over width) makes it, where this one starts.</summary>
        public static rectangle fill_aspect(this rectangle r, double width, double aspect) => new rectangle(r.x, r.y, width, width * aspect);
    }
}
