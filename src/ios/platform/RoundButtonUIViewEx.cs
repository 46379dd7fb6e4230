using CoreGraphics;
using UIKit;
using jalrofen.vectors;
using jalrofen.drawing;
using System.Runtime.CompilerServices;

namespace jalrofen.view
{
    class RoundRectangleButtonUIViewEx : LabelButtonUIViewEx
    {
        public double? radiusFraction { [MethodImpl(MethodImplOptions.NoInlining)] set { radius = value == null ? null : (double?)value.Value * Bounds.Height; } }
        private double? radius;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void drawBackgroundHandler(jalrofen.drawing.IGraphics g)
        {
            g.drawRoundedRectangle(hover ? focusColor : color, borderColor, new rectangle(borderWidth, borderWidth, Bounds.Width - 2 * borderWidth, Bounds.Height - 2 * borderWidth), radius == null ? new double?() : radius.Value - 2 * borderWidth);
        }
    }
}
