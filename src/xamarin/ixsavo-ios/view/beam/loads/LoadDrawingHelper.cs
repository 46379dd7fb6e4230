/*
 * Draws a load's bounding box and label marker. drawBoundingBox fills a rounded rectangle with
 * corner radius 20 over the load's screen bounding box. drawLoadLabel draws that box inside
 * g.frame with the stylesheet's box pen and brush, then draws a circle of leftMarkerRadius at the
 * load origin when the implied right force sign is positive or moment1isDrawn is set.
 */
using static System.Math;
using ixsavo.model.solver;
using beamer.common.render;
using System;
using ixsavo.model.common.results;
using ixtaro.numerics.calculations;
using beamer.model.support;
using beamer.common.results;
using ixsavo.model.design.data_entry_controllers;
using ixsavo.view.library;
using jalrofen.drawing;
using ixsavo.model.common;
using ixtaro.drawing.structuredtext;

namespace ixsavo.view.beam.loads {
	internal static class LoadDrawingHelper {
        internal static void drawBoundingBox(LoadView loadView, jalrofen.drawing.IGraphics g) {
            const double corner = 20;
            var brush = g.handOverBrush(loadView.Stylesheet.boundingBoxBrush);
            var boundingBoxRegion = loadView.boundingBoxInScreenCoords();
            g.rect_round(boundingBoxRegion, corner);
        }

        public static void drawLoadLabel(LoadView loadView, jalrofen.drawing.IG graphicsFactory, jalrofen.drawing.IGraphics g) {
            g.frame(_g => {
                _g.handOverPenAndBrush(loadView.Stylesheet.boundingBoxPen, loadView.Stylesheet.boundingBoxBrush);
                drawBoundingBox(loadView, _g);
            });
            // The brush is set again outside the frame so the circle is filled with the box brush.
            g.handOverBrush(loadView.Stylesheet.boundingBoxBrush);

            if (loadView.presumedRightImpliedForceSsign > 0.0 || loadView.moment1isDrawn && loadView.moment1isDrawn) {
                g.circle(loadView.screenLoadOrigin.x, loadView.screenLoadOrigin.y, loadView.leftMarkerRadius);
            }
        }
	}
}
