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

namespace ixsavo.view.beam {
	internal class LengthLabelLayoutView {
        beam_view_stylesheet currentStylesheet;

        LabelLayout lengthLabelLayout;
        List<LineMarker> lineMarkers;

        public double top;
		double left;
		double width;
        double labelHeight;
        
		Pen markerPen;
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
        public void layout(IG graphicsFactory, double xSpan, double _top,
			double _left, double _width, double measuredLabelHeight, IBindableLabelController[] markers, bool isActive,
			ISelectableController preSelection, ISelectableController selection,
			number_display_formatting notation) {

			top = _top;
			left = _left;
			width = _width;
			this.labelHeight = measuredLabelHeight;
			lengthLabelLayout = new LabelLayout(graphicsFactory.maxX.isCloseTo(3) ? 2 : 2);

			lineMarkers = new List<LineMarker>();
			if (!isActive) { layoutAndStyleAsInactive(markers); return; }

			markers = markers.OrderBy(l => l.model.FractionOfTotalLength).ToArray();

			foreach (var marker in markers) {
				var value = marker.model.ValueInXUnits();
				var label = marker.label;
				var p = marker.LocationInWorldX(graphicsFactory.maxX);
				p = clamp(p, graphicsFactory.maxX);

				var labelX = xSpan * p;
				label.isVisible = true;
				styleMarker(graphicsFactory, marker, value, ref labelX, currentStylesheet, left: left, width: width, notation: notation, maxPrecision: marker == preSelection);
				lengthLabelLayout.layoutOnBestLine(out var bestLine, new Range(a: labelX - label.nextState.textRunSize.x / 2, b: labelX + label.nextState.textRunSize.x / 2));
				if (bestLine == -1) { label.isVisible = false; continue; }
				label.nextState.labelRenderInfo.anchor.x = labelX;

				label.nextState.labelRenderInfo.anchor.y = top + bestLine * labelHeight;

				label.nextState.apply(

					bestLine != 0 || (bestLine == 0 && marker.label.model.index == 0 && preSelection != null) ? currentStylesheet.small :
					marker == selection ? currentStylesheet.largeSelected :
					marker == preSelection ? currentStylesheet.largePreselected :
										   currentStylesheet.largeUnselected
				);
                label.nextState.LeftScreenBoundary = 0;
                label.nextState.RightScreenBoundary = width + left;
            }
		}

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

            var forceAdjust = stylesheet == null;
            formatLabelTextForCalculator(sf: sf => { stylesheet = sf; marker.label.nextState.apply(stylesheet); }, forceAdjust: forceAdjust);
            marker.label.nextState.RightScreenBoundary = width + left;

            marker.label.nextState.adjustCenteredLabelLocation(ref labelX, renderInfo.measureWidth(graphicsFactory.bitmap()));    
            marker.label.nextState.labelRenderInfo.anchor.x = labelX;
            
            if (unitsBefore != null) {
                value.mostRecentlyRequestedUnits = unitsBefore;
            }
        }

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

	internal class LineMarker {
		public double y;
		public double x1, x2;
		Pen linePen;
		public Pen pen { set => linePen = value; }

		public void draw(IGraphics g) {
			g.handOverPen(linePen);
			g.line(x1, y, x2, y);
		}
	}
}
