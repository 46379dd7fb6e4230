/*
 * Holds four edge insets, with Vertical and Horizontal giving their sums. For example, new
 * Padding(4, 8) sets top and bottom to 4 and left and right to 8, so Vertical is 8 and Horizontal
 * is 16.
 */
namespace jalrofen.view
{
    struct Padding
    {
        public double top, bottom, left, right;
        
        public double Vertical { get => top + bottom; }
        public double Horizontal { get => left + right; }

        /// <summary>
        /// Routes a single value through the vertical/horizontal constructor, so all four edges get
        /// it.
        /// </summary>
        public Padding(double all) : this(all, all) { }

        public Padding(double left, double top, double right, double bottom)
        {
            this.left = left; this.top = top; this.right = right; this.bottom = bottom;
        }

        public Padding(double vertical, double horizontal)
        {
            top = bottom = vertical;
            left = right = horizontal;
        }
    }
}
