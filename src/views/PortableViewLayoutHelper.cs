using System.Collections.Generic;
using jalrofen.drawing;

namespace jalrofen.view
{
    /// <summary>A direction to line views up in.</summary>
    enum Direction2 { LeftToRight, RightToLeft, Down, Up }

    /// <summary>Lays views out in a row.</summary>
    class PortableViewLayoutHelper
    {
        /// <summary>The views as squares of the rectangle's height, side by side from the side the first direction starts
        /// at, against the rectangle's top (Down) or bottom (Up).</summary>
        public Dictionary<IPortableView, rectangle> layoutHorizontalAlign(IPortableView[] views, rectangle r, Direction2 along, Direction2 align)
        {
            var frames = new Dictionary<IPortableView, rectangle>();
            var side = r.height;
            for (var i = 0; i < views.Length; i++)
            {
                var x = along == Direction2.RightToLeft ? r.right - (i + 1) * side : r.x + i * side;
                frames[views[i]] = new rectangle(x, align == Direction2.Up ? r.bottom - side : r.y, side, side);
            }
            return frames;
        }
    }
}
