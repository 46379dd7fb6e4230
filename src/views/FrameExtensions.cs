/*
 * Lets a rectangle be read with capitalized property names, each passing on the lowercase member
 * of the same meaning.
 */
using jalrofen.drawing;

namespace jalrofen.view
{
    /// <summary>A view's Frame and Bounds read UIKit-style (Frame.Width, Bounds.Height, Frame.Bottom).</summary>
    static class FrameExtensions
    {
        /// <summary>
        /// Getters only, so these names can read a rectangle but never change it.
        /// </summary>
        extension(rectangle r)
        {
            public double X => r.x;
            public double Y => r.y;
            public double Width => r.width;
            public double Height => r.height;
            public double Left => r.left;
            public double Top => r.top;
            public double Right => r.right;
            public double Bottom => r.bottom;
        }
    }
}
