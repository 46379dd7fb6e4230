using jalrofen.vectors;
using jalrofen.drawing;
using beamer.common.input;
using ixtaro.numerics;
using beamer.common.render;
using ixtaro.units.length;

using ixsavo.model.design;

namespace ixsavo.view.beam.length
{
    /// <summary>
    /// Displays the length of the beam (except when the length is fixed, in which case only
    /// the length label is displayed).
    /// </summary>
    class BeamLengthView
    {
        public const double LABEL_CROWDING_FACTOR = 1.5;
        const double inch = 0.0254;

        readonly LineMarker beamLengthLine;
        readonly BeamLengthLabelController beamLengthLabelController;
        readonly BeamView _beamView;
        bool isVisible;

        /// <summary> Create a new beamlength view. </summary>
        /// <param name="beamView"> Parent view for this line and label. </param>
        public BeamLengthView(BeamView beamView)
        {
            _beamView = beamView;
            // This is the starting visibility only; layout recomputes it.
            isVisible = beamView.enableBeamLengthLabel;
            // The arrowed line has end ticks 1/16 inch above and below it.
            beamLengthLine = new LineMarker(p1: new Vector(), p2: new Vector())
            {
                Pen = beamView.dimPen,
                d1 = Vector.up * beamView.pixels_per_meter * 0.0625 * inch,
                d2 = Vector.down * beamView.pixels_per_meter * 0.0625 * inch,
                headed1 = MarkerHead.arrow,
                headed2 = MarkerHead.arrow
            };

            beamLengthLabelController = new BeamLengthLabelController
            {
                beamView = beamView
            };
        }

        /// <summary> Layout both the length line and the Length label, for the given beam. </summary>
        /// <param name="x1"> Horizontal position of the left end of the line. </param>
        /// <param name="x2"> Horizontal position of the right end of the line. </param>
        /// <param name="y"> Vertical position of the line. </param>
        public void layout(double x1, double x2, double y)
        {
            beamLengthLine.p1.x = x1;
            beamLengthLine.p2.x = x2;
            beamLengthLine.p1.y = beamLengthLine.p2.y = y;

            //	Determine the largest scaled length height across all constraint types.
            var lengthHeight = (ixsavo_constants.LARGE_LABEL_HEIGHT + Label.BorderPad) * LABEL_CROWDING_FACTOR;
            // The clearance is reset to y before the constraints run, so an earlier layout does
            // not carry over. The label is placed from the value left after the loop.
            _beamView.beamLengthLabelClearance = y;
            foreach (var constraint in _beamView.constraintTypes)
            {
                constraint.layoutBeamLengthLabel(beamLengthLine.p1, beamLengthLine.p2, lengthHeight, _beamView);
            }
            var labelWidth = beamLengthLabelController.layout.size.x;
            // The label is centered: for ends at 100 and 300 and a width of 40, its left edge is
            // at 180.
            beamLengthLabelController.labelTopLeft = new Vector((x1 + x2 - labelWidth) / 2, _beamView.beamLengthLabelClearance + Label.BorderPad);

            // The label is shown when editing is allowed or when there is more than one constraint
            // type.
            isVisible = _beamView.enableBeamLengthLabel || _beamView.constraintTypes.Length > 1;
        }

        /// <summary> Render both the length line and the length label. </summary>
        public void draw(IGraphics g)
        {
            if (isVisible)
            {
                beamLengthLine.draw(g);
                g.draw(beamLengthLabelController.layout, beamLengthLabelController.labelTopLeft);
            }
        }
    }
}
