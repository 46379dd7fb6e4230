/*
 * Draws a horizontal roller support and lays out only the angle label on top, unless the
 * rollered-is-a-clip label is switched off. Its rectangle is centred on the location, sized from
 * the load height and the beam thickness.
 */
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common;
using ixsavo.model.beam;
using ixsavo.view.beam;
using ixsavo.view.beam.controller;
using beamer.common.render;
using jalrofen.core.geometry;

using ixsavo.view.beam.icons;
namespace ixsavo.view.beam.loads
{
	class HorizontalRollerView : LoadView
	{
		internal override string Label => "Horizontal Support";

		/// <summary>
		/// Half the beam view's load height, used as the rectangle's horizontal half size.
		/// </summary>
		double halfLength => 0 + beamViewscreenLoadHeight * 0.5;

		/// <summary>
		/// The beam half thickness plus half the support width, used as the vertical half size.
		/// </summary>
		double halfWidth => beamViewscreenBeamHalfThickness + support_width * 0.5;

		double innerRadius => (0.25 * (1 - load_view_parameters.pixel_size)).fmax(0);

		/// <summary>
		/// The origin is the location minus (halfLength, halfWidth), and the size is twice each
		/// half. Unlike the other supports, nothing here is multiplied by load_view_parameters
		/// scales.
		/// </summary>
		public override rectangle renderRectangle
		{
			get
			{
				var left = currentState.location.minus(new Vector(halfLength, halfWidth));
				var right = left.plus(new Vector(halfLength * 2, 0));
				var topRight = right.plus(new Vector(0, halfWidth * 2));
				return new rectangle().initWithOriginSize(origin: left, size: topRight.minus(left));
			}
		}

		public HorizontalRollerView() : base()
		{ }

		protected override void renderInTouchRectangle(IGraphics g, Pen pen)
		{
			new HorizontalRollerIcon().draw(g, new Vector(-Support_Width_Inches / 2, 0), new Vector(Support_Width_Inches, Support_Height_Inches), 1, null, currentState.screenScale, pen, beamViewscreenLoadHeight, beamViewscreenBeamHalfThickness);
		}

		public override void layoutTopLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
			if (is_unlabeled(load_view_parameters.load_rollered_is_a_clip_label)) return;
			stringLineLayout.layout(angleLabelController);
		}

		public override void layoutBottomLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{ }

		void renderUnlabeled(IGraphics graphicsFactory, label_settings settings, Vector location, Vector size)
		{ }
	}
}
