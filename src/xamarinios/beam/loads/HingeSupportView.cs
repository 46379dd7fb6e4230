/*
 * Draws a hinge support at the load location and lays out only the angle label above it, unless
 * the hinge-is-a-pin label is switched off. Its hit rectangle is a square two outer radii wide,
 * centred on the location.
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
using ixsavo.view.render;
using jalrofen.core.geometry;

using ixsavo.view.beam.icons;
namespace ixsavo.view.beam.loads
{
	class HingeSupportView : LoadView
	{
		internal override string Label => "Hinge Support";

		/// <summary>
		/// Whichever is larger of half the load height and the beam half thickness; for example, a
		/// load height of 40 and a half thickness of 8 give 20.
		/// </summary>
		double outerRadius => (beamViewscreenLoadHeight * 0.5).fmax(beamViewscreenBeamHalfThickness);

		/// <summary>
		/// The width is scaled by scale.x and the height by the vertical multiplier, so the square
		/// stretches with the view.
		/// </summary>
		public override rectangle renderRectangle
		{
			get
			{
				var diameter = outerRadius * 2;
				var left = currentState.location.minus(new Vector(outerRadius * load_view_parameters.scale.x, 0));
				var right = left.plus(new Vector(diameter * load_view_parameters.scale.x, 0));
				var bottom = currentState.location.minus(new Vector(0, outerRadius * load_view_parameters.vertical_multiplier));
				var top = bottom.plus(new Vector(0, diameter * load_view_parameters.vertical_multiplier));
				return new rectangle().initWithOriginSize(origin: new Vector(left.x, bottom.y), size: new Vector(right.x - left.x, top.y - bottom.y));
			}
		}

		public HingeSupportView() : base()
		{ }

		protected override void renderInTouchRectangle(IGraphics g, Pen pen)
		{
			// The icon uses the support width and height box, not outerRadius, so it can differ in
			// size from the hit rectangle.
			new HingeIcon().draw(g, new Vector(-Support_Width_Inches / 2, 0), new Vector(Support_Width_Inches, Support_Height_Inches), 1, null, currentState.screenScale, pen, beamViewscreenLoadHeight, beamViewscreenBeamHalfThickness);
		}

		public override void layoutTopLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
			if (is_unlabeled(load_view_parameters.load_hinged_is_a_pin_label)) return;
			stringLineLayout.layout(angleLabelController);
		}

		public override void layoutBottomLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
		}
	}
}
