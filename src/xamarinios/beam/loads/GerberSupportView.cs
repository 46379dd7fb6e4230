/*
 * Draws a Gerber support icon at the load location, always facing direction 1, with no labels on
 * either side. Its render rectangle is the location clipped to the loading axis window with a
 * zero-length span, and its height is taken from the state's rectangle.
 */
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common;
using ixsavo.model.beam;
using ixsavo.view.beam;
using ixsavo.view.beam.controller;

using ixsavo.view.beam.icons;
namespace ixsavo.view.beam.loads
{
	class GerberSupportView : LoadView
	{
		internal override string Label => "Gerber Support";

		public override jalrofen.drawing.rectangle renderRectangle
		{
			get
			{
				var loadsRect = currentState.renderRectangle;
				// use axis window for x dimension
				var xTrimmed = beamView.loading_axis_window.trim_and_locate(initial: currentState.location.x, delta: 0, include_vertices_in_delta: false);
				// use loads toolbar for y dimension
				return new rectangle().initWithXYAndWH(xTrimmed.x, loadsRect.origin.y, xTrimmed.w, loadsRect.size.y);
			}
		}

		protected override void renderInTouchRectangle(IGraphics g, Pen pen)
		{
			// The icon box is one support width wide, centred on the origin, and one support
			// height tall.
			new GerberIcon().draw(g, new Vector(-Support_Width_Inches / 2, 0), new Vector(Support_Width_Inches, Support_Height_Inches), 1, null, currentState.screenScale, pen, beamViewscreenLoadHeight, beamViewscreenBeamHalfThickness);
		}

		public override void layoutTopLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
		}

		public override void layoutBottomLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
		}

		public GerberSupportView() : base()
		{ }
	}
}
