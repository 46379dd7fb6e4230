using jalrofen.drawing;
using jalrofen.vectors;
using ixsavo.controller;
using ixsavo.view.beam.controller;

namespace ixsavo.view.beam {
    abstract class ButtonController : ITouchableController, ISelectableController {
        public Vector Location;
        public Vector Size;
        public double screenScale;

        /// <summary>The size of the real inch in meters, and screen points per meter of screen (a point is 1/72 inch).</summary>
        protected const double inch = 0.0254;
        /// <summary>
        /// 72 / 0.0254 ≈ 2834.6 points per meter.
        /// </summary>
        protected static double pixels_per_meter => 72 / inch;
        /// <summary>How far a glyph sits in from the button's edge, and the thickness of a beam drawn in a glyph.</summary>
        protected const double BUTTON_INSET = 2;
        protected const double BEAM_THICKNESS = 2;

        /// <summary>The round button: its outline circle, about Center.</summary>
        public readonly circle circle = new circle(Vector.zero, 0);
        /// <summary>
        /// The field is readonly, but the circle itself is changed in place through Center.
        /// </summary>
        public circle Circle => circle;
        /// <summary>
        /// The radius starts at 0, so until it is set contains is true only at the exact centre and
        /// Interior has zero size.
        /// </summary>
        public Vector Center { get => circle.center; set => circle.center = value; }
        /// <summary>The square the circle is drawn in, and the margin kept inside it.</summary>
        public rectangle Interior => new rectangle(Center - new Vector(circle.radius, circle.radius), new Vector(2 * circle.radius, 2 * circle.radius));
        /// <summary>
        /// 15% of the radius: a radius of 20 gives a border of 3.
        /// </summary>
        public double Border => 0.15 * circle.radius;
        /// <summary>Whether the glyph shows the thing pushing up on the beam (true) or hanging under it.</summary>
        public bool positiveOrientation = true;
        /// <summary>How far the glyph is moved from the button's center.</summary>
        protected Vector buttonIconOffsetPixels;

        /// <summary>
        /// The edge counts as inside.
        /// </summary>
        public bool contains(Vector p) => (p - Center).length <= circle.radius;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract void Draw(IGraphics g);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void beginDraggingState(Vector location, Vector velocity) { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void endDraggingState() { }
        /// <summary>A button stays where it is: a drag that starts on it adds a load instead.</summary>
        public bool UpdateDrag(Vector location, Vector velocity) => false;
        /// <summary>
        /// The hit region is the circle's bounding square, so its corners register as hits even
        /// though contains is false there.
        /// </summary>
        public rectangle[] getPrimaryHitRegions() => new[] { Interior };
    }
}
