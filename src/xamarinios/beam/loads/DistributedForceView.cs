/*
 * Draws a load spread between two points on the beam and lays out its labels. loadModelChanged
 * reads the load model into nextState, and the drawing methods read currentState, so a model
 * change shows only after the state is committed. Drawing happens in local coordinates that
 * LoadView has already translated to the recentered origin. ClickType chooses the label text and
 * whether the magnitude label is paired with the middle position marker. Label layout checks the
 * shared load_view_parameters settings first and returns early when the relevant label is switched
 * off.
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
using beamer.common.render.underlay_overlay;
using jalrofen.core.geometry;
using beamer.common.render;
using ixsavo.view.render;

using ixsavo.view.beam.icons;
namespace ixsavo.view.beam.loads
{
	class DistributedForceView : LoadView
	{
		/// <summary>
		/// YAXIS_FORCE and XAXIS_FORCE are the only values that get a real name or label treatment;
		/// any other value is named "???".
		/// </summary>
		public ClickTypes ClickType;

		public bool isFlipped;
		/// <summary>
		/// When true, renderUnlabeled strokes a dashed line with a tuned pen instead of rendering
		/// the underlay/overlay settings.
		/// </summary>
		public bool doNotAdjustPen;
		double additionalTailSpacing;
		/// <summary>
		/// Created once in the constructor and exposed read-only through
		/// middlePositionLabelController.
		/// </summary>
		readonly IBeamObjectLabelController cache____middlePositionLabelController;

		public IBeamObjectLabelController middlePositionLabelController => cache____middlePositionLabelController;

		/// <summary>
		/// Builds a new array on every read, adding the middle marker after the base class's left
		/// and right markers.
		/// </summary>
		protected override IBeamObjectLabelController[] PositionMarkers
		{
			get
			{
				return new[] {
					leftPositionLabelController, rightPositionLabelController,
					middlePositionLabelController };
			}
		}

		internal override string Label
		{
			get
			{
				return ClickType == ClickTypes.YAXIS_FORCE
					? "Vertical Force" : ClickType == ClickTypes.XAXIS_FORCE
					? "Horizontal Force" : "???";
			}
		}

		/// <summary>
		/// Zero, so the (0, recenteringHeight) terms below leave the origin unchanged; only the
		/// beam view's label recentering moves the primary origin.
		/// </summary>
		double recenteringHeight => 0;

		protected override Vector screenLoadOriginRecentered =>
			base.screenLoadOriginRecentered.add(new Vector(0, this.recenteringHeight))
			.add(beamView.mutuallyExclusiveForceLabels.verticalRecenteringFor(this));

		/// <summary>
		/// The secondary origin, which the selection highlight uses, gets no label recentering from
		/// the beam view.
		/// </summary>
		protected override Vector screenLoadOriginRecentered2 =>
			base.screenLoadOriginRecentered2.add(new Vector(0, this.recenteringHeight));

		double unscaledArrowHeight => -load_view_parameters.unscaledYAxisArrowHeight;

		/// <summary>
		/// The x extent spans location.x over the load's length, clipped to the loading axis
		/// window; the y extent is copied from the state's own rectangle.
		/// </summary>
		public override rectangle renderRectangle
		{
			get
			{
				var loadsRect = currentState.renderRectangle;
				// use axis window for x dimension
				var xTrimmed = beamView.loading_axis_window.trim_and_locate(this.currentState.location.x, this.currentState.length, false);
				// use loads toolbar for y dimention
				return new rectangle().initWithXYAndWH(xTrimmed.x, loadsRect.origin.y, xTrimmed.w, loadsRect.size.y);
			}
		}

		public DistributedForceView() : base()
		{
			cache____middlePositionLabelController = new BeamObjectLabelController(this);
		}

		/// <summary>Lays the next state out from the load's model: its ends on the beam and the way each end pushes.</summary>
		public void loadModelChanged()
		{
			var m = (ixsavo.model.design.loads.LoadModelEx)controller.Model;
			// Both ends are converted to default units and then to screen points, and only
			// nextState is written.
			nextState.screenLoadOrigin = beamView.screenPointAt(LoadViewModelController.inDefaultUnits(m.position1));
			nextState.screenLoadOrigin2 = beamView.screenPointAt(LoadViewModelController.inDefaultUnits(m.position2));
			// A negative magnitude gives -1, while zero or positive gives 1, and the magnitude is
			// kept unsigned; for example, -5 gives sign -1 and absolute value 5.
			nextState.screenSign = m.magnitude1.value < 0 ? -1 : 1;
			nextState.screenSign2 = m.magnitude2.value < 0 ? -1 : 1;
			nextState.screenMagnitudeAbs = Math.Abs(m.magnitude1.value);
			nextState.screenMagnitude2Abs = Math.Abs(m.magnitude2.value);
			nextState.screenScale = beamView.screenLoadHeightInPixels;
			layoutGlyph();
		}

		public override void bindToController(AbstractLoadOrSupportInteractionController controller, BeamView beamView)
		{
			base.bindToController(controller, beamView);
		}

		/// <summary>
		/// Pushes force, moment and displacement results into their labels; the base implementation
		/// does nothing.
		/// </summary>
		public override void setReadOnlyProperties()
		{
			forceXResultController.process_results(forceXResultLabel);
			forceYResultController.process_results(forceYResultLabel);
			momentResultController.process_results(momentResultLabel);
			displacementYResultController.process_results(displacementYResultLabel);
		}

		protected override void renderInTouchRectangle(IGraphics g, Pen pen)
		{
			// The icon starts at local x 0 because the origin is already translated; for example,
			// ends at x 100 and 250 give a length of 150. Both signs are negated before drawing.
			var length = currentState.screenLoadOrigin2.x - currentState.screenLoadOrigin.x;
			DistributedForceIcon.draw(g, 0, length, 0, new Vector(length, arrowLength), -currentState.screenSign, -currentState.screenSign2, currentState.screenScale, pen, beamViewscreenLoadHeight, beamViewscreenBeamHalfThickness);
		}

		public override void layoutTopLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
			// For vertical loads the symbol label goes through is_unlabeled; for any other
			// ClickType the load counts as unlabeled when the x symbol label's text is empty.
			var isUnlabeled = ClickType == ClickTypes.YAXIS_FORCE ? is_unlabeled(load_view_parameters.distributed_force_magnitude_symbol_label) : load_view_parameters.distributed_force_magnitudex_symbol_label.text.Length == 0;


			// The top magnitude label is laid out only while the load is in the FALLING render
			// state.
			if (isUnlabeled || renderState != RenderState.FALLING)
			{
				return;
			}

			stringLineLayout.layout(magnitudeLabelController);
		}

		public override void layoutBottomLabels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout)
		{
			var isUnlabeled = is_unlabeled(load_view_parameters.distributed_force_magnitude_label);

			// mag falls back to 0 when the magnitude controller hides its value, which also
			// suppresses the direction arrow later.
			var mag = magnitudeLabelController.show_value ? magnitudeLabelController.datum.change.amount : 0;
			var magAbs = mag.abs();
			var mag2 = load_view_parameters.distributed_force_magnitude_position_label.value.change.amount;
			// Two labels are used only with a stretchy selection, a nonzero magnitude, and
			// absolute values that differ; for example, 4 against -4 gives one label, and 4
			// against 3 gives two.
			var shouldBeTwoLabels = beamView.hasStretchySelect ? magAbs > 0 && magAbs != mag2.abs() : false;

			// Returning here skips the position labels as well as the magnitude labels.
			if (isUnlabeled)
			{
				return;
			}

			// Left and right position labels are laid out before either magnitude variant.
			stringLineLayout.layout(leftPositionLabelController);
			stringLineLayout.layout(rightPositionLabelController);

			if (!shouldBeTwoLabels)
			{
				render1Label(graphicsFactory, largeLabelBaseline, stringLineLayout, mag, magAbs);
			}
			else
			{
				render2Labels(graphicsFactory, largeLabelBaseline, stringLineLayout, mag, magAbs, mag2);
			}
		}

		void render1Label(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout, double mag, double magAbs)
		{
			// A horizontal load lays out the magnitude label alone; any other type pairs it with
			// the middle position marker.
			if (ClickType == ClickTypes.XAXIS_FORCE)
			{
				stringLineLayout.layout(magnitudeLabelController);
			}
			else
			{
				stringLineLayout.layout(midThruLabelController: middlePositionLabelController, midYOrxLabelController: magnitudeLabelController);
			}

			var directionArrow = beamView.horizontalDirectionArrow;
			// The direction arrow needs both a nonzero magnitude and the direction indicator
			// setting.
			var shouldShowDirection = (mag != 0) && load_view_parameters.is_requested(load_view_parameters.load_direction_indicators);
			// Drawing with the invisible type only measures the arrow; the x of the returned
			// vector is taken as the text width.
			var directionTextWidth = shouldShowDirection ? directionArrow.draw(badgeLocation: Pen.Origin(), badgeSize: Vector.Zero, type: ixsavo.view.render.directional_arrow.Type.invisible, graphics: graphicsFactory).x : 0;
			if (magAbs == 0) directionTextWidth = 0;

			// The arrow goes in the right position label's box, starting after the measured width
			// plus 0.6.
			if (shouldShowDirection) renderInRect(graphicsFactory: graphicsFactory, settings: directionArrow.settings.advancingOrigin(x: directionTextWidth + 0.6), location: rightPositionLabelController.location, size: rightPositionLabelController.size);
		}

		/// <summary>
		/// In the two-label case only the middle position marker is laid out.
		/// </summary>
		void render2Labels(IG graphicsFactory, double largeLabelBaseline, LabelLayout stringLineLayout, double mag, double magAbs, double mag2)
		{
			stringLineLayout.layout(middlePositionLabelController);
		}

		void renderUnlabeled(IGraphics graphicsFactory, label_settings settings, Vector location, Vector size)
		{
			if (doNotAdjustPen)
			{
				// The renderedVerticalLine flag means loads is told about the line only the first
				// time.
				if (!magnitudeLabelController.renderedVerticalLine) loads.onLoadLineBeingDrawn(magnitudeLabelController);
				magnitudeLabelController.renderedVerticalLine = true;

				var p = magnitudeLabelController.p(graphicsFactory);
				p.dashed = true;

				// At the left end, or when the recentered origin lies left of x 0, the width is
				// zero so only a vertical stroke is drawn; at the left end the start x is also 0.
				var size2 = new Vector((isAtLeftEnd || screenLoadOriginRecentered.X < 0) ? 0 : size.X, size.Y);
				var location2 = new Vector(isAtLeftEnd ? 0 : location.X, location.Y);

				if (doNotAdjustPen) p.fill_color = app_skin.loads.color;
				if (doNotAdjustPen)
				{
					// The pen is shifted half a pixel down and half a pixel left of the
					// controller's adjusted x offset.
					p.yAxisXOffset = magnitudeLabelController.adjustedXOffset;
					p.dashedlineType = load_view_parameters.loads_pennames.yaxis_dashed_and_skrimmable;
					p.line_join = line_join.none;
					p.yAxisYOffset = 0.5 * load_view_parameters.pixel_size;
					p.yAxisXOffset -= 0.5 * load_view_parameters.pixel_size;
				}

				renderer.graphics_extensions.stroke_localized_line(graphics: graphicsFactory, location: location2, size: size2, p: p);
				return;
			}

			beamer.common.render.underlay_overlay.settings.create(graphicsFactory, app_skin.loads.color, settings, location, size).render();
		}

		/// <summary>
		/// Draws the magnitude and middle labels on the highlight background, reporting each to
		/// loads, then draws the direction arrow, then the left and right position labels.
		/// </summary>
		void renderLabeled(IGraphics graphicsFactory, label_settings settings, Vector location, Vector size)
		{
			// Sub-pixel label optimisation is used only when the beam view asks for pen
			// optimisation and the skin allows it.
			magnitudeLabelController.renderIn(graphicsFactory, settings, location, size, app_skin.pens.backgrounds.highlight_color.color, (beamView.shouldOptimizePen ? app_skin.allow_yaxis_subpixel_label_optimization : false), adjustPen);
			loads.onLabelToBeRendered(magnitudeLabelController);

			middlePositionLabelController.renderIn(graphicsFactory, settings, location, size, app_skin.pens.backgrounds.highlight_color.color, (beamView.shouldOptimizePen ? app_skin.allow_yaxis_subpixel_label_optimization : false), adjustPen);
			loads.onLabelToBeRendered(middlePositionLabelController);

			var directionArrow = beamView.horizontalDirectionArrow;
			directionArrow.drawIn(graphics: graphicsFactory, settings: settings, location: location, size: size, type: currentState.labelType, do_adjust_pen: adjustPen);

			// This changes the caller's settings object, so the position labels below, and any
			// later user of settings, get the loads colour.
			settings.color = app_skin.loads.color;

			leftPositionLabelController.renderIn(graphicsFactory, settings, location, size, drawPen: adjustPen);
			loads.onLabelToBeRendered(leftPositionLabelController);

			rightPositionLabelController.renderIn(graphicsFactory, settings, location, size, drawPen: adjustPen);
			loads.onLabelToBeRendered(rightPositionLabelController);
		}

		void unadjustPen()
		{
		}

		/// <summary>
		/// Passed as a callback to label rendering. It writes to the shared load_view_parameters,
		/// so every later draw that reads these fields is affected, and it resets the y offset to
		/// 0.
		/// </summary>
		void adjustPen()
		{
			load_view_parameters.yAxisXOffset = magnitudeLabelController.adjustedXOffset;
			load_view_parameters.dashedlineType = load_view_parameters.loads_pennames.yaxis_dashed_and_skrimmable;
			load_view_parameters.line_join = line_join.none;
			load_view_parameters.yAxisYOffset = 0;
		}

	}
}
