/*
 * Places and draws the markers for the beam's extreme deflections beside one end of the beam.
 * layout must run first: it copies the render results and pixel scale from beamView, turns the
 * extreme displacement values into two screen heights, and flags each extreme that equals the
 * chosen end's displacement. drawHorizontalLines and drawLabels then draw from these fields.
 * isRight picks the end, which decides the displacement value read and the side where labels sit.
 * A flagged extreme gets neither a line nor a label.
 */
using System;
using jalrofen.drawing;
using jalrofen.vectors;
using ixtaro.model;
using ixtaro.numerics;
using ixtaro.numerics.linear_algebra;
using ixsavo.model.common;
using ixsavo.model.design;
using ixsavo.model.design.cross_section;
using ixsavo.model.design.indexing;
using ixsavo.model.solver;
using jalrofen.config;
using ixsavo.model.solver.sfd;
using ixtaro.drawing.structuredtext;
using jalrofen.profiling;
using Foundation;
using ixsavo.model.design.data_entry_controllers;
using UIKit;

namespace ixsavo.view.beam {
	internal class DisplacementMarkerView {
		public BeamView beamView;
		public bool isRight;
		private color strongColor => color.dimgray;
		private color lightColor => color.whitesmoke;
		private double minDeflectionScreenY;
		private double maxDeflectionScreenY;
		private double endpointDisplacementValue;
		private bool maxDeflectionMatchesEndpoint;
		private bool minDeflectionMatchesEndpoint;
		private double triangleLeg;
		/// <summary>
		/// Left and right ends of the horizontal lines, set by layout.
		/// </summary>
		private double x1, x2;
		private displacement_results? renderResults;
		private double beamInsetH;

		/// <summary>
		/// Precondition: beamView.renderResults holds a value, since .Value on an empty nullable
		/// throws InvalidOperationException. Displacements are in metres and become pixels through
		/// pixelsPerMeter.
		/// </summary>
		public void layout (double beamInsetH) {
			renderResults = beamView.renderResults;
			this.beamInsetH = beamInsetH;
			
			var pixelsPerMeter = beamView.pixelsPerMeter;
			var displacementMagnitudeInMeters = isRight ? renderResults.Value.rightDisplacementValue : renderResults.Value.leftDisplacementValue;
			var displacementMagnitudeInPixels = displacementMagnitudeInMeters * pixelsPerMeter;

			var maxPositiveDisplacement = renderResults.Value.maxDisplacementValue;
			var maxNegativeDisplacement = renderResults.Value.minDisplacementValue;
			var maxPositiveDisplacementInPixels = maxPositiveDisplacement * pixelsPerMeter;
			var maxNegativeDisplacementInPixels = maxNegativeDisplacement * pixelsPerMeter;

			// The lines span the view width less Beam.margin plus the inset on each side.
			x1 = Beam.margin + beamInsetH;
			x2 = beamView.width - Beam.margin - beamInsetH;

			// If the end's displacement in pixels exceeds the largest displacement, the line sits
			// on the beam's tension y; otherwise it is raised by the largest displacement. With
			// 1000 px per metre, a maximum of 0.002 m and an end value of 0.001 m, 1 px is not
			// above 2 px, so the y is the tension y minus 2.
			minDeflectionScreenY = displacementMagnitudeInPixels > maxPositiveDisplacementInPixels ? beamView.rectangularBeamScreenYOfTension : beamView.rectangularBeamScreenYOfTension - maxPositiveDisplacementInPixels;
			// Mirror case for the smallest displacement: if the end's value lies below it, the
			// tension y is used, else the tension y plus the smallest displacement in pixels.
			maxDeflectionScreenY = displacementMagnitudeInPixels < maxNegativeDisplacementInPixels ? beamView.rectangularBeamScreenYOfTension : beamView.rectangularBeamScreenYOfTension + maxNegativeDisplacementInPixels;
			endpointDisplacementValue = isRight
				? renderResults.Value.rightDisplacementValue
				: renderResults.Value.leftDisplacementValue;

			// Extremes within 2e-9 of the end's displacement count as the same value; a flagged
			// extreme gets no line in drawHorizontalLines and no label in drawLabels.
			var delta_tolerance = 1e-9 * 2;
			var min_delta = Math.Abs(renderResults.Value.minDisplacementValue - endpointDisplacementValue);
			var max_delta = Math.Abs(renderResults.Value.maxDisplacementValue - endpointDisplacementValue);
			minDeflectionMatchesEndpoint = min_delta <= delta_tolerance;
			maxDeflectionMatchesEndpoint = max_delta <= delta_tolerance;

			// Fixed size in pixels that drawLabels uses to offset the label rows from the tension
			// y.
			triangleLeg = 20;
		}

		/// <summary>
		/// Requires layout first; both lines run from x1 to x2 with the stylesheet's horizontal
		/// line pen.
		/// </summary>
		public void drawHorizontalLines (IGraphics g) {
			g.handOverPen(beamView.Stylesheet.horizontalLine);
			if (!maxDeflectionMatchesEndpoint) {
				g.line(x1, maxDeflectionScreenY, x2, maxDeflectionScreenY);
			}
			if (!minDeflectionMatchesEndpoint) { 
				g.line(x1, minDeflectionScreenY, x2, minDeflectionScreenY);
			}
		}

		public void drawLabels(IGraphics g) {
			// Heights less than 2 px apart leave no room for labels, so nothing is drawn.
			if (Math.Abs(maxDeflectionScreenY - minDeflectionScreenY) < 2) {
				return;
			}
			g.handOverBrush(beamView.Stylesheet.labelFillBrush);
			// Non-zero only when both extremes equal the end value; it is then the average of the
			// two heights.
			var maxCenteringAdjustment = maxDeflectionMatchesEndpoint && minDeflectionMatchesEndpoint ? (maxDeflectionScreenY + minDeflectionScreenY) / 2 : 0.0;
			// With triangleLeg 20, the right-hand row is 3.3 px below the tension y and the
			// left-hand row 10 px above it, each less the centering adjustment.
			var yPos = isRight ? beamView.rectangularBeamScreenYOfTension + 0.33 * triangleLeg / 2 - maxCenteringAdjustment : beamView.rectangularBeamScreenYOfTension - 0.5 * triangleLeg - maxCenteringAdjustment;
			const double pad = 1;
			// The upper label shows the end's displacement in the most recently requested position
			// units, over a white box padded by 1 px on each side.
			var positiveDisplacementText = ixsavo.model.aspects.beam_desc_deflection.deflectionForTextContent(endpointDisplacementValue, beamView.mostRecentRequestedUnits.positions, padWithLineBreaks:false);
			var positiveDeflectionSize = g.string__size(positiveDisplacementText, beamView.Stylesheet.largePreselected.font);
			if (!maxDeflectionMatchesEndpoint) {
				var textPositive = text_utils.parse(positiveDisplacementText, beamView.Stylesheet.largePreselected);
				g.rect(x1 + pad, yPos - pad, positiveDeflectionSize.x + pad * 2, positiveDeflectionSize.y + pad * 2);
				g.stext(textPositive, x1, yPos);
            }

			var negativeDisplacementText = ixsavo.model.aspects.beam_desc_deflection.deflectionForTextContent(renderResults.Value.minDisplacementValue, beamView.mostRecentRequestedUnits.positions, padWithLineBreaks:false);
			var negativeTextSize = g.string__size(negativeDisplacementText, beamView.Stylesheet.largePreselected.font);
			if (!minDeflectionMatchesEndpoint) {
				var textNegative = text_utils.parse(negativeDisplacementText, beamView.Stylesheet.largePreselected);
				// The lower label follows the smallest displacement: on the right it sits 3.3 px
				// plus that displacement in pixels plus 1 below the tension y, on the left 10 px
				// plus the same amounts above it.
				var maxNegativeDisplacementInPixels = renderResults.Value.minDisplacementValue * beamView.pixelsPerMeter;
                var negativePositionX = 
                    (isRight ? x2 : x1);
				var negativePositionY = isRight
				    ? beamView.rectangularBeamScreenYOfTension + 0.33 * triangleLeg / 2 + maxNegativeDisplacementInPixels + 1
					: beamView.rectangularBeamScreenYOfTension - 0.5 * triangleLeg - maxNegativeDisplacementInPixels - 1;
				// On the right the box extends leftwards from x2 by the text width and padding,
				// matching the right alignment (1, 0) passed to stext; on the left it starts 1 px
				// before x1.
				g.rect(negativePositionX - (isRight ? negativeTextSize.x + pad * 2 : pad), negativePositionY - pad, negativeTextSize.x + pad * 2, negativeTextSize.y + pad * 2);
				g.stext(textNegative, negativePositionX, negativePositionY, (isRight? 1.0 : 0.0, 0.0));
			}
		}
    }
}
