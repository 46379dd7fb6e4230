/*
 * Draws a fixed support at the load location and gives it a hit rectangle sized from the support
 * width and height constants. The top label is the angle label; the bottom labels are the left
 * position label and a half-weight proxy of the right one. activate decides whether the position
 * label's forward marker shows from how far the load sits from the axis window's right edge.
 */
using System.Linq;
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
	class FixedSupportView : LoadView
	{
		internal override string Label => "Fixed Support";

		/// <summary>
		/// The beam's half thickness plus the support height scaled by the y scale and the vertical
		/// multiplier.
		/// </summary>
		double halfHeight => beamViewscreenBeamHalfThickness + Support_Height_Inches * load_view_parameters.scale.y * load_view_parameters.vertical_multiplier;

		/// <summary>
		/// Centred horizontally on the location and one support width wide; the bottom is
		/// halfHeight below the location, so the top lands exactly one beam half thickness below
		/// it.
		/// </summary>
		public override rectangle renderRectangle
		{
			get
			{
				var left = currentState.location.minus(new Vector(Support_Width_Inches / 2 * load_view_parameters.scale.x, 0));
				var right = left.plus(new Vector(Support_Width_Inches * load_view_parameters.scale.x, 0));
				var bottom = currentState.location.minus(new Vector(0, halfHeight));
				var top = bottom.plus(new Vector(0, Support_Height_Inches * load_view_parameters.scale.y * load_view_parameters.vertical_multiplier));
				return new rectangle().initWithOriginSize(origin: new Vector(left.x, bottom.y), size: new Vector(right.x - left.x, top.y - bottom.y));
			}
		}

		public FixedSupportView() : base()
		{ }

		protected override void renderInTouchRectangle(IGraphics g, Pen pen)
		{
			// The icon faces +1 at the right end of the beam and -1 everywhere else.
			new FixedIcon().draw(g, new Vector(-Support_Width_Inches / 2, 0), new Vector(Support_Width_Inches, Support_Height_Inches), isAtRightEnd ? 1 : -1, null, currentState.screenScale, pen, beamViewscreenLoadHeight, beamViewscreenBeamHalfThickness);
		}

		public override void layoutTopLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
			if (is_unlabeled(load_view_parameters.load_fixed_is_a_pin_label)) return;

			stringLineLayout.layout(angleLabelController);
		}

		public override void layoutBottomLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
			// show_forward is set before the unlabeled check, so it stays true even when no labels
			// are laid out.
			currentState.get(load_view_parameters.load_position_label).show_forward = true;

			if (is_unlabeled(load_view_parameters.load_position_label))
			{
				return;
			}

			// The right position label takes part in layout at half weight through the proxy
			// factor of 0.5.
			var rightPositionLabelHalf = new loadProxyController(loadController: rightPositionLabelController, factor: 0.5);

			stringLineLayout.layout(leftPositionLabelController, rightPositionLabelHalf);
		}

		void activate()
		{
			var axisWindow = beamView.axis_window;
			var loadWindow = new loadTrimmedWindow(axis_window: axisWindow);
			// The support width is the threshold when the axis window starts at 0; otherwise the
			// number symbol width is used.
			var width = load_view_parameters.st_variant(@if: axisWindow.min == 0, then: Support_Width_Inches, otherwise: Number_Symbol_Width_Inches);

			//  show the long marker for pin side only if its not too far out from the edge of the axis window
			currentState.get(load_view_parameters.load_position_label).show_forward = (axisWindow.max - loadWindow.initial_x) > width;
		}
	}
}
