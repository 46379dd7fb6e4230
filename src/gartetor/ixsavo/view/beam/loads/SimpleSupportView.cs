using ixtaro.numerics;
using beamer.common.render;
using beamer.common.constants;
using ixsavo.model;
using jalrofen.drawing;
using jalrofen.vectors;

using ixsavo.model.design;
using ixsavo.model.design.loads;
using beamer.common.util;

using ixsavo.view.beam.icons;
namespace ixsavo.view.beam.loads
{
	/// <summary>Draws a simple fixed push/pull/translational support.</summary>
	class SimpleSupportView : LoadView
	{
		internal override string Label { get; } = BCs.PUSH_PULL_SUPPORT;

		double outerRadius => beamView.pixels_per_meter * (0.2625 * inch);

		public override rectangle renderRectangle { get {
			// Each read also resets pen3's dash pattern and line length.
			pen3.dash_pattern = null;
			pen3.line_length = 3;

			// Insetting by half the pen width keeps the stroke inside outerRadius, so the box is
			// 2R − w wide.
			var left = location.x - outerRadius + pen.line_width / 2;
			var W = 2*outerRadius - pen.line_width;

			// For sign 1 the box hangs wheelHeight below a top at y + R − w/2. For −1 it rises
			// from y − R + w/2.
			if (sign == 1) {
				var top = location.y + outerRadius - pen.line_width/2;
				var bottom = top - wheelHeight;
				return new rectangle(left, bottom, W, top - bottom);
			} else {
				var bottom = location.y - outerRadius + pen.line_width/2;
				var top = bottom + wheelHeight;
				return new rectangle(left, bottom, W, top - bottom);
			}
		} }

		/// <summary> Placeholder method; layout methods do not draw anything.</summary>
		protected override void renderInTouchRectangle(IGraphics g, Pen pen) {
			// The icon is centered on the origin, spanning −W/2 to W/2.
			new SimpleIcon().draw(g, new Vector(-Support_Width_Inches / 2, 0), new Vector(Support_Width_Inches, Support_Height_Inches), sign, null, currentState.screenScale, pen, beamViewscreenLoadHeight, beamViewscreenBeamHalfThickness);
		}

		/// <summary>	Lays out labels as per normal, but adjusts layout to put more first/second order labels on each side.</summary>
		public override void layoutTopLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
			// heights for first and second order labels
			double firstOrder = location.y - (outerRadius + 0.45 * inch * beamView.pixels_per_meter);
			// Second-order labels sit 0.175 inch past the radius, closer than first-order ones at
			// 0.45 inch.
			double secondOrder = location.y - (outerRadius + 0.175 * inch * beamView.pixels_per_meter);

			// allow the base layout method to add the labels
			base.layoutTopLabels(graphicsFactory, largeLabelBaseline, stringLineLayout);

			// based on the number of first- and second-order labels, adjust the placement of those labels
			addLabelsFromHolders(firstOrderLabelHolders, firstOrder, graphicsFactory, stringLineLayout);
			// The base labels are added first, then both holder lists are placed.
			addLabelsFromHolders(secondOrderLabelHolders, secondOrder, graphicsFactory, stringLineLayout);

		}

		/// <summary>	Do not lay out any bottom labels.</summary>
		public override void layoutBottomLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
			// no bottom labels
		}
	}
}
