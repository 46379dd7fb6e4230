/*
 * Static drawing routines for one plot. Each takes the same PlotSettings, render_state and
 * IGraphics, so the caller decides the order in which layers reach the surface. Bitmap layers
 * (fill, beam, shadow) go inside the animated clip rectangle held in render_state. Axis, label and
 * caption routines place text and lines from sizes measured through settings.font.info.estimates.
 * In drawRulerLabels the caller's labeledZeros set is shared state that gathers label texts, so a
 * special label repeating an earlier text is not drawn again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;
using ixtaro.drawing.structuredtext;
using ixtaro.numerics.Semantics;
using ixsavo.view.min.plot;

namespace ixtaro.ixsavo.view.min.plot
{
	internal static partial class PlotDrawing
	{
		/// <summary>
		/// Stretches fillBitmap over the animated clip rectangle, placed at the bottom-left corner
		/// with size aUR - aBL. For example, corners (10, 20) and (110, 70) give a 100 by 50 image
		/// at (10, 20).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void drawFill(PlotSettings settings, render_state _state, IGraphics g)
		{
			var aUR = _state.anim_clip_rect_top_right;
			var aBL = _state.anim_clip_rect_bottom_left;
			
			g.DrawImage(_state.fillBitmap, aBL, (aUR - aBL));	
		}

		/// <summary>
		/// Draws the beam bitmap and its shadow inside the animated clip rectangle, under a
		/// transform that reverses the y direction. The clip, the scaling and the translation
		/// pushed here are all undone before returning.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void drawTexture(PlotSettings settings, render_state _state, IGraphics g)
		{
			var aUR = _state.anim_clip_rect_top_right;
			var aBL = _state.anim_clip_rect_bottom_left;

			g.Clip(aBL, aUR - aBL);

			// The translation to y = aBL.y followed by scaling (1, -1) mirrors vertical
			// coordinates, so both bitmaps are laid out with y running the other way from the clip
			// rectangle's bottom edge.
			g.PushTransform(point.mk(0, aBL.y));
			g.PushScaling(point.mk(1, -1));
			g.DrawImage(_state.beamBitmap, point.mk(0, 0));
			g.DrawImage(_state.shadowBitmap, new Vector(_state.shadow_x, _state.shadow_y));
			
			// Scaling is popped before the translation because it was pushed after it, keeping the
			// two stacks matched.
			g.unclip();
			g.PopScaling();
			g.PopTransform();
		}

		/// <summary>
		/// Draws one axis line from (plot_width, 0) to (plot_padding_right + plot_width,
		/// plot_baseline).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void drawAxis(PlotSettings settings, render_state _state, IGraphics g)
		{
			// Thickness shrinks as realScaling grows: realScaling 2 gives 1.0 and 0.5 gives 4.0.
			double thickness = 2 / settings.realScaling;
			g.drawLine(new Vector(_state.plot_width, 0), 
				new point(_state.plot_padding_right + _state.plot_width, _state.plot_baseline), thickness,
				bestTextColour(Elvazo.ViewResources.Colors.After_Processed_Diagram_AxisLine));
		}

		/// <summary>
		/// Places the scale label and the unit character. Both are skipped entirely when
		/// drawRightSideCaption is false, and each also needs its own canShow flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void drawAxisLabels(PlotSettings settings, render_state _state, IGraphics g,
			bool drawRightSideCaption,
			Vector topLeft, Vector size)
		{
			if (drawRightSideCaption)
			{			
				// total size of label graphics (upper inch/metric scale vertical + lower dimensionless ruler)
				var labelHeightScreen = (
					settings.verticalTicksHeightRatio
						* settings.font.info.estimates.dimensionDescriptionHeightIncl
						* settings.displayScale
						/ settings.realScaling);

				if (settings.canShowScaleLabel)
				{				
					var textSizeScreen = settings.font.info.estimates.measureToScreenExtent(settings.scaleLabel, settings.displayScale, settings.realScaling);

					// The scale label sits below topLeft by the full label-graphics height plus
					// its own text height.
					var startY = topLeft.y + labelHeightScreen + textSizeScreen[1];
					var labelStart = _state.dimensionless_ruler_bottom_left;
					
					// The ruler's bottom-left x, taken as a fraction of plot_padding_left, is
					// mapped onto size[0], and the label is centred on that point. With
					// labelStart.x 30, padding 60, size[0] 200, topLeft.x 10 and text width 40 the
					// result is 10 + 0.5 × 200 - 20 = 90.
					var startX = topLeft.x + (labelStart.x / _state.plot_padding_left) * size[0] - (textSizeScreen[0] / 2);
					g.DrawText(settings.scaleLabel, settings.font.labelFont, settings.textBrush, point.mk(startX, startY));
				}

				if (settings.canShowUnitLabel)
				{
					var textSizeScreen = settings.font.info.estimates.measureToScreenExtent(settings.unitChar, settings.displayScale, settings.realScaling);
					var captionSize = textSizeScreen[0];
					// The unit character is centred on x = 150 and clamped at 0: a 40-wide caption
					// starts at 130, while one wider than 300 starts at 0.
					var labelLocationX = Math.Max(150 - (captionSize / 2), 0);
					
					g.DrawText(settings.unitChar, settings.font.labelFont, settings.textBrush, point.mk(labelLocationX, size[1] - (150 - (textSizeScreen[1] / 2))));
				}
			}
		}

		/// <summary>
		/// Every label in both arrays gets its drawable text built from the font estimates before
		/// any label is drawn.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void drawRulerLabels(PlotSettings settings, render_state _state, IGraphics g, HashSet<string> labeledZeros,
			double rulerPaddingTop,
			Vector topLeft, Vector size,
			(PlotLabelViewModel[] labels, PlotLabelViewModel[] special_labels) labels)
		{
			foreach (var label in labels.labels)
			{
				label.createDrawableStructuredTextBasedOnFontDimensions(settings.font.info.estimates);
			}
			foreach (var label in labels.special_labels)
			{
				label.createDrawableStructuredTextBasedOnFontDimensions(settings.font.info.estimates);
			}
			
			// Regular labels are drawn first and add their literal text to labeledZeros, so the
			// following step skips any special label whose text a regular label already shows.
			drawLabelViews(settings, g, labels.labels, labeledZeros);
			
			drawSpecialLabelViews(g, labels.special_labels, labeledZeros);
			
			// The vertical line overlays come after all label text, so they paint over it where
			// they overlap.
			drawLabelVerticalLineOverlays(_state, g, labels.labels, settings.displayUnits == unit_semantic.dimensionless,
				rulerPaddingTop, topLeft, size);
			
			drawBendingStressArrows(settings, g, _state);
		}

		/// <summary>
		/// Draws a caption from structuredText centred on xCenterline, an optional plain textRight
		/// placed around xCenterline2, and an optional subcaption.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void renderCaptions(
			    PlotSettings settings, IGraphics g, string text, StructuredText structuredText,
			    bool drawRightSideCaption,
			    double yCenterline,
			    double xCenterline, double xCenterline2, string subcaption = null, 
			    string textRight = null)
		{
			double b;
			{
				var displayScaling = new Vector(settings.displayScale, settings.displayScale);
					
				var localBounds = displayScaling * (settings.font.info.estimates.measureToScreenBottomLeftTopRight(structuredText, settings.displayScale));

				Vector wLocation = new Vector(xCenterline - localBounds[0], yCenterline);
				var wBounds = new Vector(localBounds[1] - localBounds[0], localBounds[2] - localBounds[0]);
				// b keeps the caption's first bounds component so textRight can be set clear of
				// the caption below.
				b = wBounds[0];

				// The caption is not drawn directly; it is handed to attachImageRequest with its
				// location, bounds and a 1.2f factor.
				g.attachImageRequest(wLocation, wBounds, structuredText, 1.2f);
			}				

			if (!string.IsNullOrEmpty(textRight)) {
				var textSizeScreen = settings.font.info.estimates.measureToScreenExtent(textRight, settings.displayScale, settings.realScaling);
				var captionSize = textSizeScreen[0];
				var centeredX = Math.Max(xCenterline2 - (captionSize / 2), 0.0);
				// Beside the caption, textRight starts b/2 + 2.5 × realScaling right of
				// xCenterline2, capped so it ends inside displayResolution.x. With xCenterline2
				// 500, b 100, realScaling 2, width 600 and caption 60 this gives min(555, 540) =
				// 540.
				if (drawRightSideCaption)
				{
					g.drawText(
						textRight,
						settings.font.labelFont,
						settings.textBrush,
						new Vector(Math.Min(xCenterline2 + (b / 2.0) + (2.5 * settings.realScaling), settings.displayResolution.x - captionSize), yCenterline)
					);
				}
				else
				{
					g.drawText(
						textRight,
						settings.font.labelFont,
						settings.textBrush,
						new Vector(centeredX, yCenterline)
					);
				}
			}
			
			// last, draw subcaption if we have it
			if (subcaption != null)
			{
				// The subcaption starts at x 0 and half the display height, in the base info font
				// rather than the label font.
				var im = settings.displayResolution / 2;
				g.drawText(subcaption, settings.font.info.font, settings.textBrush, point.mk(0.0, (im.y - 0)));
			}
		}

		/// <summary>
		/// Draws regular labels in three passes: an unscaled line for each label that asks for one,
		/// then a second paintViewModel call with true for the first label only, then every label's
		/// text. An empty array draws nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void drawLabelViews(PlotSettings settings, IGraphics g,
			PlotLabelViewModel[] labels,
			HashSet<string> labeledZeros)
		{
			foreach (var label in labels)
			{
				if (label.shouldDrawUnscaledLine)
				{
					paintViewModel(settings.font.labelFont, label, g, false);
				}
				// Each label's text is recorded whether or not a line was drawn for it; the set
				// ignores repeats.
				labeledZeros.Add(label.literalText);
			}

			if (labels.Length > 0)
			{
				paintViewModel(settings.font.labelFont, labels[0], g, true);
			}

			for (int i = 0; i < labels.Length; i++)
			{
				var label = labels[i];
				label.draw(g, settings.font.labelFont, settings.labelTextBrush, settings.font.info.estimates);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void drawSpecialLabelViews(
			IGraphics g,
			PlotLabelViewModel[] labels,
			HashSet<string> labeledZeros)
		{
			// the special points' labels: their text in its own font, each value written once
			foreach (var label in labels)
			{
				// Add returns false for text already present, and labeledZeros already holds each
				// regular label's text, so a special label matching a regular one or an earlier
				// special one is skipped. A successful Add records the text for the labels that
				// follow.
				if (!labeledZeros.Add(label.literalText)) continue;
				// A label without its own font falls back to Font.Default, and the estimates
				// passed to draw are built for that same font.
				var font = label.labelSettings.font ?? Font.Default;
				label.draw(g, font, new SolidBrush(bestTextColour(label.labelSettings.Foreground)), new PlotSettings.font_estimates(font));
			}
		}

		/// <summary>
		/// For each label, draws a 2-wide near-white vertical line, then a short line in the
		/// label's colour. With rulerPaddingTop 40 and a label at y, the white line runs from y - 5
		/// to y + 20 (40/8 and 40/2), and the coloured one from y to y + 5.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void drawLabelVerticalLineOverlays(render_state state, IGraphics g,
			PlotLabelViewModel[] labels, bool drawBackgroundLine,
			double rulerPaddingTop,
			Vector topLeft, Vector size
			)
		{
			// This creates the white "blank" lines that cover up the midlines
			var englishtranslationofC3VarnamesForDoubleRunnerVectors0_1 = rulerPaddingTop / 4;
			// isDimensionless is fixed to false here, so the white line always extends half of
			// rulerPaddingTop.
			var isDimensionless = false;
			var WhiteLineLengthD = new Vector(0, isDimensionless ? rulerPaddingTop : (rulerPaddingTop / 2));
			// This offset is rulerPaddingTop / 8, half of the quarter computed just above.
			var englishtranslationofC3VarnamesForDoubleRunnerVectors5 = new Vector(0, (englishtranslationofC3VarnamesForDoubleRunnerVectors0_1 / 2.0));
			
			point inch_scale_top_left = state.inch_scale_top_left;
			point dimensionless_ruler_bottom_left = state.dimensionless_ruler_bottom_left;
			
			// Half the difference between the inch scale's top-left and the ruler's bottom-left;
			// only its height is used.
			var rulerHeight = ((inch_scale_top_left - dimensionless_ruler_bottom_left) / 2).ToSize2D();

			// The caller's topLeft is replaced by the origin, so positions come out relative to
			// (0, 0). size grows by the ruler height before it scales the normalized locations.
			topLeft = new Vector(0, 0);
			size += new Vector(0, rulerHeight.height);
			
			foreach (var label in labels)
			{
				var normalized_location = label.normalized_location* size + topLeft;

				// white line behind
				g.renderLine(normalized_location - englishtranslationofC3VarnamesForDoubleRunnerVectors5,
					normalized_location + WhiteLineLengthD, 2, Elvazo.PaintFactory.CreateFromColor(Elvazo.ViewResources.Colors.nearWhite));
					
				// The white line is drawn first, so the coloured segment lies on top of it.
				var lineColor = Elvazo.ViewResources.Colors.GetColorFromLookup(label.lineColor);
				g.renderLine(normalized_location, 
					normalized_location + englishtranslationofC3VarnamesForDoubleRunnerVectors5, 2, lineColor);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void drawBendingStressArrows(PlotSettings settings, IGraphics g, render_state _state)
		{
		}

		/// <summary>
		/// Clamps x into [minX, maxX - labelSize] by adding its distance to the limit it crosses.
		/// With minX 0, maxX 100 and labelSize 30, x = -5 becomes 0, x = 80 becomes 70, and x = 50
		/// is left alone. If minX exceeds maxX - labelSize, an x below minX still ends at minX.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void adjustLabelLocation(ref double x, double labelSize, double minX, double maxX)
		{	
			if (x < minX)
			{
				x += minX - x;
			}
			else if (x > maxX - labelSize)
			{
				x += (maxX - labelSize) - x;
			}		
		}
	}
}
