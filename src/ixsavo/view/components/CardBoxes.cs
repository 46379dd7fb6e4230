using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.components
{
    /// <summary>The cards' boxes: rectangles inset or outset by paddings, and paddings taken off one another.</summary>
    static class CardBoxes
    {
        public static rectangle inin(this rectangle r, Padding p) => new rectangle(r.x + p.left, r.y + p.top, r.width - p.Horizontal, r.height - p.Vertical);
        public static void inin(this rectangle r, Padding p, out rectangle inner) => inner = r.inin(p);
        public static void inout(this rectangle r, Padding p, out rectangle outer) => outer = r.Outset(p.left, p.top, p.right, p.bottom);

        /// <summary>The placement grown by the card's padding (a view with none keeps it as it is).</summary>
        public static placement padding_outset(this IPortableView view, ref placement p)
        {
            if (view is Card card) p.frame.inout(card.padding, out p.frame);
            return p;
        }

        /// <summary>The padding less this inset (a negative inset adds to it).</summary>
        public static void outout(this Padding inset, ref Padding padding, out Padding result) =>
            result = new Padding(padding.left - inset.left, padding.top - inset.top, padding.right - inset.right, padding.bottom - inset.bottom);
    }
}
