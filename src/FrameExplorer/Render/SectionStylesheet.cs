/*
 * Holds the pens, fills and insets for drawing sections, rulers and axes, along with the lighting
 * colours and the pens for beams drawn without a cross-section. The light direction, the
 * background colours and the mode index are static, so every stylesheet sees the same values.
 */
namespace beamer.common.render
{
    class SectionStylesheet
    {
        public bool drawRulers;
        public jalrofen.drawing.color? FrontFaceFill;
        public jalrofen.drawing.Pen FrontFacePen;
        public double RulerInset;
        public double ShapeInset;
        public jalrofen.drawing.Pen RulerPen;
        public jalrofen.drawing.Pen DashedRulerPen;
        public jalrofen.drawing.Pen axesPen { get; set; }
        public jalrofen.drawing.Pen SideFacePen;
        public jalrofen.drawing.color LightedTopColor;
        public jalrofen.drawing.color LightedSideDarkColor;
        public readonly jalrofen.vectors.Vector topLightDirection;
        public readonly jalrofen.vectors.Vector leftLightDirection;

        public jalrofen.drawing.Pen HighlightedRulerPen { get; }
        public jalrofen.drawing.Pen HighlightedDashedRulerPen { get; }
        public jalrofen.drawing.Pen crossSectionlessBeamLine { get; set; }
        public jalrofen.drawing.Pen crossSectionlessDeflectionLine { get; set; }

        /// <summary>The light that shades the drawn sections.</summary>
        public static class lightingParams
        {
            /// <summary>
            /// Normalizing (-1, -1) gives about (-0.707, -0.707), a vector of length one.
            /// </summary>
            public static readonly jalrofen.vectors.Vector lightDirection = new jalrofen.vectors.Vector(-1, -1).unit;
        }

        /// <summary>The drawing's background in each display mode (light, dark), and the mode in use.</summary>
        public static readonly jalrofen.drawing.color[] backgroundColors = { jalrofen.drawing.color.white, jalrofen.drawing.color.black };
        /// <summary>
        /// Indexes backgroundColors, where 0 picks white and 1 picks black; any other value is out
        /// of range.
        /// </summary>
        public static int modeIndex;
    }
}
