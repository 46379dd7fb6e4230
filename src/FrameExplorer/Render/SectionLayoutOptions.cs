/*
 * Gathers the options for laying out a drawn section: the client rectangle, the beam's optional
 * screen position and width, the world transform, inset scale, beam length in world units, three
 * axes and label switches. The nullable screen values stay null unless they are set.
 */
namespace beamer.common.render
{
    class SectionLayoutOptions
    {
        public jalrofen.drawing.rectangle clientRectangle;
        public double? screenBeamLeft;
        public double? screenBeamCenterY;
        public double? screenBeamWidth;
        public jalrofen.vectors.Matrix worldTransform;
        public double insetScale;
        public bool EnableScaleAlphaModulation;
        public double beamLengthWorld;
        public jalrofen.vectors.Vector xaxis;
        public jalrofen.vectors.Vector yaxis;
        public jalrofen.vectors.Vector zaxis;

        public bool drawLabelPrefixes { get; set; }
        public bool drawCentroidAxisLabels { get; set; }
        public double centroidLabelInset { get; set; }

        public void flat2dView()
        {
        }

        public void sideOrthoView()
        {
        }
    }
}
