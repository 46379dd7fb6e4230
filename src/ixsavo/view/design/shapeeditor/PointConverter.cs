using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.geometry
{
    /// <summary>A point given by its coordinates one after the other (x, then the point of the coordinates after it).</summary>
    class CoordinatePoint
    {
        readonly double value;
        readonly CoordinatePoint next;
        public CoordinatePoint(double value, CoordinatePoint next = null) { this.value = value; this.next = next; }
        public point point => new point(value, next?.value ?? 0);
    }

    static class PointConverter
    {
        /// <summary>The point, taken from where the label was last drawn (on its card), in the coordinates of the view on that card.</summary>
        public static CoordinatePoint ConvertPointInView(ixsavo.view.beam.BindableLabelController label, CoordinatePoint at, IPortableView view)
        {
            var p = at.point;
            return new CoordinatePoint(label.location.x + p.x - view.frame.x, new CoordinatePoint(label.location.y + p.y - view.frame.y));
        }
    }
}
