/*
 * A label button drawn as a rounded rectangle whose corner radius is a fraction of its height.
 * Setters map the fill colour, border colour and stroke weight onto the base button. On touch-up
 * it runs the base behaviour, then calls action with the type and id of documentHandle.
 */
using CoreGraphics;
using UIKit;
using jalrofen.vectors;
using jalrofen.drawing;
using System.Runtime.CompilerServices;

namespace jalrofen.view
{
    class RoundRectangleButtonUIViewEx : LabelButtonUIViewEx
    {
        /// <summary>
        /// Setting the fraction invalidates the button so it is redrawn with the new radius.
        /// </summary>
        public double? radiusFraction { [MethodImpl(MethodImplOptions.NoInlining)] set { radiusFractionValue = value; invalidate(); } }
        private double? radiusFractionValue;
        private double? radius;

        public RoundRectangleButtonUIViewEx() { }
        public RoundRectangleButtonUIViewEx(string caption) : base(caption) { }
        public RoundRectangleButtonUIViewEx(rectangle frame) : base(frame) { }

        public color RoundedButtonBackgroundColor { set => color = value; }
        public color RoundedButtonBorderColor { set => borderColor = value; }
        /// <summary>Outlines the button with a heavier line (the mode it stands for is on).</summary>
        public bool HeavyStrokeMode { set => borderWidth = value ? 2 : 1; }

        /// <summary>The document the button acts on: its action is called with the document's type and id when the button is clicked.</summary>
        public (string type, string id, string share_hash, string share_pass) documentHandle { get; set; }
        public System.Action<string, string> action;

        protected override void touchesUpInside()
        {
            base.touchesUpInside();
            // Does nothing when action is null; the share fields of the handle are not passed on.
            action?.Invoke(documentHandle.type, documentHandle.id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void drawBackgroundHandler(jalrofen.drawing.IGraphics g)
        {
            // A fraction of 0.5 on a button 40 high gives a radius of 20; a null fraction leaves
            // the radius null.
            radius = radiusFractionValue == null ? null : (double?)radiusFractionValue.Value * Bounds.Height;
            g.setLineWidth(borderWidth);
            // The rectangle is inset by borderWidth on each side. With a border of 1 and a radius
            // of 20, the corners are drawn with 18, and hovering switches the fill to focusColor.
            g.drawRoundedRectangle(hover ? focusColor : color, borderColor, new rectangle(borderWidth, borderWidth, Bounds.Width - 2 * borderWidth, Bounds.Height - 2 * borderWidth), radius == null ? new double?() : radius.Value - 2 * borderWidth);
        }
    }
}
