/*
 * Draws a point force as an arrow at the load location and lays out its magnitude, position and
 * direction labels. The render rectangle is the load's point clipped to the loading axis window,
 * with its height taken from the state. Only the y part of the beam view's label recentering
 * shifts the drawing origin. renderUnlabeled draws a south-pointing arrow, then either force and
 * moment text, shown only where the beam model reports them at the focal x, or the magnitude text
 * when that label is editable.
 */
using System;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common;
using ixsavo.model.beam;
using ixsavo.view.beam;
using ixsavo.view.beam.controller;
using beamer.common.render;
using beamer.common.render.underlay_overlay;
using ixsavo.view.render;
using jalrofen.core.geometry;

using ixsavo.view.beam.icons;
namespace ixsavo.view.beam.loads
{
	class ForceView : LoadView
	{
		internal override string Label => "Vertical Force";

		public override rectangle renderRectangle
		{
			get
			{
				var loadsRect = currentState.renderRectangle;
				// use axis window for x dimension
				var xTrimmed = beamView.loading_axis_window.trim_and_locate(this.currentState.location.x, 0, false);
				// use loads toolbar for y dimension
				return new rectangle().initWithXYAndWH(xTrimmed.x, loadsRect.origin.y, xTrimmed.w, loadsRect.size.y);
			}
		}

		/// <summary>
		/// Only the y component of the beam view's recentering vector is used.
		/// </summary>
		double recenteringHeight => beamView.mutuallyExclusiveForceLabels.verticalRecenteringFor(this).Y;

		protected override Vector screenLoadOriginRecentered => base.screenLoadOriginRecentered.add(new Vector(0, this.recenteringHeight));

		double unscaledArrowHeight => -load_view_parameters.unscaledYAxisArrowHeight;

		public ForceView() : base()
		{ }

		public override void setReadOnlyProperties()
		{
			// Only the two force results are refreshed; moment and displacement labels are left
			// untouched.
			forceXResultController.process_results(forceXResultLabel);
			forceYResultController.process_results(forceYResultLabel);
		}

		protected override void renderInTouchRectangle(IGraphics g, Pen p)
		{
			// The icon box is a third of the arrow length wide and centred on the origin; for
			// example, an arrow length of 60 gives a box from x -10 to 10 that is 60 tall. Unlike
			// the distributed icon, the sign is passed as is.
			new ForceIcon().draw(g, new Vector(-arrowLength / 6, 0), new Vector(arrowLength / 3, arrowLength), currentState.screenSign, null, currentState.screenScale, p, beamViewscreenLoadHeight, beamViewscreenBeamHalfThickness);
		}

		public override void layoutTopLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
			if (is_unlabeled(load_view_parameters.load_force_magnitude_label)) return;
			stringLineLayout.layout(magnitudeLabelController);
		}

		public override void layoutBottomLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
			// Returning here skips both the position labels and the direction text.
			if (is_unlabeled(load_view_parameters.load_position_label))
			{
				return;
			}

			stringLineLayout.layout(leftPositionLabelController, rightPositionLabelController);

			var directionArrow = beamView.horizontalDirectionArrow;
			// The width comes from an invisible draw that only measures, and it is 0 when
			// direction indicators are not requested.
			var directionTextWidth = load_view_parameters.is_requested(load_view_parameters.load_direction_indicators)
				? directionArrow.draw(
					badgeLocation: Pen.Origin(),
					badgeSize: Vector.Zero,
					type: ixsavo.view.render.directional_arrow.Type.invisible,
					graphics: graphicsFactory).x
				: 0;

			// Direction text is drawn only when something was measured, starting 0.3 past the
			// measured width in the right position label's box.
			if (directionTextWidth > 0)
			{
				beamer.common.render.noframe_label_position.renderStringIn(
					settings: directionArrow.settings.advancingOrigin(x: directionTextWidth + 0.3),
					location: rightPositionLabelController.location,
					size: rightPositionLabelController.size,
					graphicsLayer: graphicsFactory,
					renderType: currentState.labelType
				);
			}
		}

		void renderUnlabeled(IGraphics graphicsFactory, label_settings settings, Vector location, Vector size)
		{
			var lineLength = new loadRenderFunctions(graphicsFactory).scaledLineLength(size: size);
			var loadPen = magnitudeLabelController.p(graphicsFactory).withAlpha(128);
			var realLoadPen = magnitudeLabelController.p(graphicsFactory);
			// Both pens end at full alpha 255, so the 128 passed to withAlpha has no lasting
			// effect.
			realLoadPen.alpha = loadPen.alpha = 255;

			loadPen.stroke_color = app_skin.loads.color;
			loadPen.fill_color = app_skin.pens.transparent.fill_color;
			loadPen.line_width = 2;
			realLoadPen.stroke_color = app_skin.force_label_unselected.color;
			realLoadPen.fill_color = app_skin.pens.transparent.fill_color;
			realLoadPen.line_width = 2;

			// The arrow starts half a number symbol width to the left of the location and runs
			// south for the scaled line length.
			arrow_exAndYLabel.draw(graphics: graphicsFactory, pen: loadPen, origin: location.subH(Number_Symbol_Width_Inches * 0.5), arrowDirection: ixsavo.view.render.directional_arrow.Direction.S, length: lineLength);

			var realSettings = font_settings(load_label_fonts.KaTeX_Main, load_label_fonts.normal.size, app_skin.load.color);

			// When the x/y label is enabled, the force text goes at +0.75 and the moment text at
			// -0.75 in y from a shared start, and each appears only if the model reports one at
			// the focal x. The method then returns, so the magnitude branch below never runs.
			if (!is_unlabeled(load_view_parameters.load_force_xy_label))
			{
				{
					// The shared start is offset by -1 in x and by -0.2 times the box height in y.
					var targetStart = location + new Vector(-1, -size.Y * 0.2);

					beamModel.forces_at620(at: beamView.m.focal_x, response: beamView.r, carries: out bool hasForce);
					if (hasForce) (realSettings.advancingOrigin(render_as_input: true, x: -0.35, y: -0.75 * 0.2)).renderStringIn(location: (targetStart + new Vector(0, 0.75)), size: size, graphicsLayer: graphicsFactory, forceIntLocation: true);

					beamModel.moments_at620(at: beamView.m.focal_x, response: beamView.r, carries: out bool hasMoment);
					if (hasMoment) (realSettings.advancingOrigin(render_as_input: true, x: -1.2, y: -1.75 * 0.2)).renderStringIn(location: (targetStart + new Vector(0, -0.75)), size: size, graphicsLayer: graphicsFactory, forceIntLocation: true);
				}

				return;
			}

			// Without the x/y label, text is drawn only when the magnitude label is editable;
			// otherwise nothing is drawn beyond the arrow.
			if ((load_view_parameters.load_force_magnitude_label).is_editable)
			{
				realSettings.renderStringIn(location: location.subH(Number_Symbol_Width_Inches * 0.1), size: size, graphicsLayer: graphicsFactory, forceIntLocation: true);
				return;
			}
		}
	}
}
