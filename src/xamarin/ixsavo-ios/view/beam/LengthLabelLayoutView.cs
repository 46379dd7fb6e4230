/*
 * Lays out and draws the labels of length markers on rows below a top edge. Active layouts sort
 * the markers along the length, put each label at its scaled, clamped x, style and centre it
 * through styleMarker, and place it on the best free row of a two-row LabelLayout, hiding it when
 * no row has room. Inactive layouts instead style every label as small, read-only and unclickable
 * on the top row and record a LineMarker for each, which draw paints before the fixed and
 * slideable bars' labels. The stylesheet must be set before layout, since both paths read it.
 */
using System;
using System.Linq;
using static System.Math;
using System.Collections.Generic;
using jalrofen.app;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.vectors;
using ixtaro.numerics;
using static ixsavo.view.beam.Range;
using beamer.model.design;
using ixtaro.drawing.structuredtext;
using beamer.common.ux;
using ixtaro.numerics.calculations;
using beamer.model.environment.unit_systems;
using jalrofen.interaction;
using ixsavo.model.design.data_entry_controllers;
using testable;
using beamer.common.render;

namespace ixsavo.view.beam {
	internal class LengthLabelLayoutView {
        beam_view_stylesheet currentStylesheet;

        /// <summary>
        /// Rebuilt by each active layout call, so placements never carry over between calls.
        /// </summary>
        LabelLayout lengthLabelLayout;
        List<LineMarker> lineMarkers;

        public double top;
		double left;
		double width;
        double labelHeight;
        
		Pen markerPen;
        /// <summary>
        /// Setting the stylesheet also resets the marker pen to its small pen; set pen afterwards
        /// to override it.
        /// </summary>
        public beam_view_stylesheet stylesheet {
            set {
                currentStylesheet = value;
                this.markerPen = value.small.getPen();
            }
        }
        public Pen pen {
            set {
                this.markerPen = value;
            }
        }

        /// <summary>A layout of labels measuredLabelHeight tall whose first row is top below the view's top.</summary>
        public LengthLabelLayoutView(double measuredLabelHeight, double top) {
            labelHeight = measuredLabelHeight;
            this.top = top;
        }
        /// <summary>
        /// Zero height and top; layout sets both.
        /// </summary>
        public LengthLabelLayoutView() : this(0, 0) { }
        // A ruler's layout (RulerView): its two bars' labels on the rows below slideableBarY, laid out by layout(xSpan).
        public IG graphicsFactory;
        public double xWidth, slideableBarY, rowHeight, selectedRowHeight, fixedTickMarkXCenter;
        public ISelectableController selection, preSelection;
        public number_display_formatting notation;
        public ixsavo.view.design.plot.ruler.LengthRuler slideableBar, fixedBar;
        public void draw(IGraphics g) { if (lineMarkers != null) drawLineMarkers(g); fixedBar?.label?.draw(g); slideableBar?.label?.draw(g); }
        /// <summary>
        /// The ruler's call: rows start at slideableBarY, left edge 0, width xWidth, row height
        /// selectedRowHeight, and only bars whose controller is not null take part.
        /// </summary>
        public void layout(double xSpan) => layout(graphicsFactory, xSpan, slideableBarY, 0, xWidth, selectedRowHeight, new IBindableLabelController[] { fixedBar?.controller, slideableBar?.controller }.Where(c => c != null).ToArray(), true, preSelection, selection, notation);
        public void layout(IG graphicsFactory, double xSpan, double _top,
			double _left, double _width, double measuredLabelHeight, IBindableLabelController[] markers, bool isActive,
			ISelectableController preSelection, ISelectableController selection,
			number_display_formatting notation) {

			top = _top;
			left = _left;
			width = _width;
			this.labelHeight = measuredLabelHeight;
			// Two lines of labels whichever branch is taken.
			lengthLabelLayout = new LabelLayout(graphicsFactory.maxX.isCloseTo(3) ? 2 : 2);

			// Replaced on every call, so markers from an earlier inactive layout are dropped.
			lineMarkers = new List<LineMarker>();
			if (!isActive) { layoutAndStyleAsInactive(markers); return; }

			// Sorted by fraction of total length so labels are placed left to right and earlier
			// ones claim the lower rows.
			markers = markers.OrderBy(l => l.model.FractionOfTotalLength).ToArray();

			foreach (var marker in markers) {
				var value = marker.model.ValueInXUnits();
				var label = marker.label;
				var p = marker.LocationInWorldX(graphicsFactory.maxX);
				// The location is clamped to [0, maxX] and then scaled by xSpan; with maxX 1 and
				// xSpan 400, a location of 1.2 clamps to 1 and gives labelX 400.
				p = clamp(p, graphicsFactory.maxX);

				var labelX = xSpan * p;
				label.isVisible = true;
				styleMarker(graphicsFactory, marker, value, ref labelX, currentStylesheet.largeUnselected, left: left, width: width, notation: notation, maxPrecision: marker == preSelection);
				// The candidate is the label's last measured run width centred on labelX;
				// styleMarker does not change textRunSize.
				lengthLabelLayout.layoutOnBestLine(out var bestLine, new Range(a: labelX - label.nextState.textRunSize.x / 2, b: labelX + label.nextState.textRunSize.x / 2));
				if (bestLine == -1) { label.isVisible = false; continue; }
				label.nextState.labelRenderInfo.anchor.x = labelX;

				// Row n sits n label heights below top.
				label.nextState.labelRenderInfo.anchor.y = top + bestLine * labelHeight;

				// Rows after the first use the small style, as does a first-row label whose model
				// index is 0 while a marker is preselected; otherwise the style follows selection,
				// then preselection.
				label.nextState.apply(

					bestLine != 0 || (bestLine == 0 && marker.label.model.index == 0 && preSelection != null) ? currentStylesheet.small :
					marker == selection ? currentStylesheet.largeSelected :
					marker == preSelection ? currentStylesheet.largePreselected :
										   currentStylesheet.largeUnselected
				);
                // The label may then use the whole width from 0 to left + width.
                label.nextState.LeftScreenBoundary = 0;
                label.nextState.RightScreenBoundary = width + left;
            }
		}

        /// <summary>Hands the label style of the calculator's text to sf: the large style when forced (no style given), the small one otherwise.</summary>
        static void formatLabelTextForCalculator(Action<stylesheet> sf, bool forceAdjust) =>
            sf(forceAdjust ? BeamViewStyles.editable.largeUnselected : BeamViewStyles.editable.small);

        /// <summary>
        /// Formats the value in its most recently requested units with the "g" format, lets the
        /// units modifier rewrite the text, and switches the tag to the SI length tag unless the
        /// text contains "#". It then installs fresh render info anchored at labelX, applies a
        /// style, and re-centres labelX within the label's screen boundaries using its measured
        /// width. The requested units read at the start are put back when they were not null.
        /// </summary>
        public static void styleMarker(IG graphicsFactory, IBindableLabelController marker, value_with_units value, ref double labelX, stylesheet stylesheet, double left, double width, number_display_formatting notation, bool maxPrecision) {
            var unitsBefore = value.mostRecentRequestedUnits;

            var valueInCurrentUnits = value.valueInMostRecentlyRequestedUnits().toString("g");
            LabelModifiers.Units.impose(marker.nextModelUnitsFormattedAsLabel, ref valueInCurrentUnits);

            if (!valueInCurrentUnits.Contains("#")) {
                value.mostRecentlyRequestedTag = position_units.length_si_tag;
            }

            var labelText = StructuredText.plain(valueInCurrentUnits.insertUnits(value.mostRecentlyRequestedTag));
            var renderInfo = new label_render_info(new label_settings(), labelText, new Vector(labelX, 0), (0.5, 0));
            renderInfo.maximizePrecision = maxPrecision;
            marker.label.nextState.labelRenderInfo = renderInfo;

            // The stylesheet argument only decides between the two editable styles: null gives
            // large unselected, anything else small; it is then replaced by the chosen style.
            var forceAdjust = stylesheet == null;
            formatLabelTextForCalculator(sf: sf => { stylesheet = sf; marker.label.nextState.apply(stylesheet); }, forceAdjust: forceAdjust);
            marker.label.nextState.RightScreenBoundary = width + left;

            // LeftScreenBoundary is not set here, so centering uses whatever value the state
            // already holds.
            marker.label.nextState.adjustCenteredLabelLocation(ref labelX, renderInfo.measureWidth(graphicsFactory.bitmap()));    
            marker.label.nextState.labelRenderInfo.anchor.x = labelX;
            
            if (unitsBefore != null) {
                value.mostRecentlyRequestedUnits = unitsBefore;
            }
        }

        /// <summary>
        /// Ordered by model value; each label gets the small read-only style, no cursor, no clicks,
        /// the top row and a run width of Single.MaxValue. Its line marker starts at
        /// LocationInWorldX(10) scaled by width plus left, drawn with markerPen.
        /// </summary>
        private void layoutAndStyleAsInactive(IBindableLabelController[] markers) {
			foreach (var marker in markers.OrderBy(l => l.model.Value)) {
				var label = marker.label;
				label.isVisible = true;
				label.nextState.textRunSize = new Vector(Single.MaxValue, labelHeight);
				label.nextState.apply(currentStylesheet.smallReadOnly);
				label.cursorDisplayState = false;
				label.isClickable = false;
				label.nextState.labelRenderInfo.anchor.y = top;
				lineMarkers.Add(new LineMarker { x1 = marker.LocationInWorldX(10) * width + left, pen = markerPen });
			}
		}


        public void drawLineMarkers(IGraphics g) {
            foreach (var m in lineMarkers) {
                m.draw(g);
            }
        }
	}

	/// <summary>
	/// A horizontal line at p1's height from x1 to x2, with optional ticks and arrowheads at its
	/// ends.
	/// </summary>
	internal class LineMarker {
		/// <summary>The line's ends, the ticks drawn at them (d1 at p1, d2 at p2) and whether they end in arrows.</summary>
		public Vector p1, p2, d1, d2;
		public MarkerHead headed1, headed2;
		/// <summary>
		/// Reads p1's height but sets both ends, so the line stays level.
		/// </summary>
		public double y { get => p1.y; set => p1.y = p2.y = value; }
		public double x1 { get => p1.x; set => p1.x = value; }
		public double x2 { get => p2.x; set => p2.x = value; }
		Pen linePen;
		public Pen pen { set => linePen = value; }
		/// <summary>
		/// Forwards to pen.
		/// </summary>
		public Pen Pen { set => pen = value; }

		public LineMarker() { }
		public LineMarker(Vector p1, Vector p2) { this.p1 = p1; this.p2 = p2; }

		public void draw(IGraphics g) {
			g.handOverPen(linePen);
			g.line(x1, y, x2, y);
			// Each tick is centred on its end, running from end + d to end − d; a zero d draws
			// none.
			if (!d1.isZero) g.line(p1.x + d1.x, p1.y + d1.y, p1.x - d1.x, p1.y - d1.y);
			if (!d2.isZero) g.line(p2.x + d2.x, p2.y + d2.y, p2.x - d2.x, p2.y - d2.y);
			if (headed1 == MarkerHead.arrow) arrowHead(g, p1, p2);
			if (headed2 == MarkerHead.arrow) arrowHead(g, p2, p1);
		}

		/// <summary>An open arrowhead at tip, pointing away from from.</summary>
		static void arrowHead(IGraphics g, Vector tip, Vector from) {
			// A zero-length line has no direction, so no head is drawn.
			if ((tip - from).isZero) return;
			// Each stroke goes 6 px back along the line and 3 px to one side of it.
			var back = (from - tip).withMagnitudeOf(6);
			var side = back.rotateNinetyDegrees() * 0.5;
			g.line(tip.x, tip.y, tip.x + back.x + side.x, tip.y + back.y + side.y);
			g.line(tip.x, tip.y, tip.x + back.x - side.x, tip.y + back.y - side.y);
		}
	}
}
