/*
 * A label button whose background is a rounded rectangle inset by the border width on each side.
 * No radius is passed, and the fill switches to focusColor while hovered.
 */
using CoreGraphics;
using UIKit;
using jalrofen.view;
using jalrofen.drawing;
using System.Runtime.CompilerServices;

namespace jalrofen.view
{
    class RoundButtonUIViewEx : LabelButtonUIViewEx
    {
        /// <summary>The outline's colour.</summary>
        public color strokeColor { set => borderColor = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void drawBackgroundHandler(jalrofen.drawing.IGraphics g)
        {
            g.setLineWidth(borderWidth);
            g.drawRoundedRectangle(hover ? focusColor : color, borderColor, new rectangle(borderWidth, borderWidth, Bounds.Width - 2 * borderWidth, Bounds.Height - 2 * borderWidth));
        }
    }
}
