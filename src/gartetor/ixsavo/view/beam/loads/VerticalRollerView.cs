using System;
using System.Linq;
using ixtaro.numerics;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;
using beamer.common.constants;
using ixtaro.units.length;

using ixsavo.model.design;
using ixsavo.model.design.loads;
using beamer.common.util;


using ixsavo.view.beam.icons;
namespace ixsavo.view.beam.loads
{
    /// <summary>
    /// Class for drawing the vertical roller support.
    /// </summary>
    class VerticalRollerView : LoadView
    {
        internal override string Label { get; } = BCs.VERTICAL_ROLLER_SUPPORT;

        /// <summary>	Half the length of the support (that is, distance from beam to wheel)	</summary>
        double halfLength => beamView.pixels_per_meter * display_length * 0.45 / 2;

        /// <summary>	Half the width of the support</summary>
        double halfWidth => beamView.pixels_per_meter * (0.38 * inch);

        /// <summary>	The outer radius of the wheel</summary>
        double outerRadius => beamView.pixels_per_meter * (0.28 * inch);

        /// <summary>	The inner radius of the wheel (that is, the size of the hole it).	</summary>
        double innerRadius => beamView.pixels_per_meter * (0.08 * inch);

        public override rectangle renderRectangle { get {
                    // draw dashes for angles other than zero
                    pen3.dash_pattern = (angle != 0 ? new double[] { 5, 3 } : null);

                // The box is a square 2·outerRadius on a side, centered on center. A non-zero
                // angle also dashes pen3.
                return new rectangle(center, Vector.zero).outset(outerRadius);
            } }

        /// <summary>	Placeholder method; layout methods do not draw anything.</summary>
        protected override void renderInTouchRectangle(IGraphics g, Pen pen) {
			new VerticalRollerIcon().draw(g, new Vector(-Support_Width_Inches / 2, 0), new Vector(Support_Width_Inches, Support_Height_Inches), sign, null, currentState.screenScale, pen, beamViewscreenLoadHeight, beamViewscreenBeamHalfThickness);
		}

        /// <summary>	Lays out labels as per normal, but adjusts layout to put more first/second order labels on
        /// 			each side.  Differs from SimpleSupportView's method by the location at which first- and
        /// 			second-order labels are placed.	</summary>
        public override void layoutTopLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
        {
            // heights for first and second order labels
            double firstOrder = center.y + outerRadius * sign + 0.25 * inch * beamView.pixels_per_meter * sign;
            // For sign −1 the labels go upward, first-order at center.y − R − 0.63 inch. For sign
            // 1 they sit at center.y + R + 0.25 inch.
            if (sign == -1) firstOrder -= 0.38 * inch * beamView.pixels_per_meter;
            double secondOrder = center.y + outerRadius * sign + 0.125 * inch * beamView.pixels_per_meter * sign;
            // Second-order labels end up at center.y − R − 0.375 inch for sign −1 and center.y + R
            // + 0.125 inch for sign 1.
            if (sign == -1) secondOrder -= 0.25 * inch * beamView.pixels_per_meter;

            // allow the base layout method to add the labels
            base.layoutTopLabels(graphicsFactory, largeLabelBaseline, stringLineLayout);

            // based on the number of first- and second-order labels, adjust the placement of those labels
            addLabelsFromHolders(firstOrderLabelHolders, firstOrder, graphicsFactory, stringLineLayout);
            // Placement follows the base layout so its labels are included.
            addLabelsFromHolders(secondOrderLabelHolders, secondOrder, graphicsFactory, stringLineLayout);
        }

        /// <summary>	Do not lay out any bottom labels.  Such labels are not displayed because we have exhausted
        /// 			our support for load-type labels.	</summary>
        /// <param name="graphicsFactory"></param>
        /// <param name="largeLabelBaseline"></param>
        /// <param name="stringLineLayout"></param>
        public override void layoutBottomLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
        {
            // no bottom labels
        }
    }

}
