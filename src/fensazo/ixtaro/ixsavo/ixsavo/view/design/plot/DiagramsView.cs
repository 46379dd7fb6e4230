/*
 * Holds the diagrams area's sub-views and a plot list's layout frame. DiagramsView keeps its plot
 * list, ruler and bottom ruler in readonly fields, and receives its interaction controller and
 * stylesheet through write-only setters. PlotListView.layout records the top offset, the width and
 * the ruler padding, then builds frame at x 0 with the render frame's height.
 */
using ixtaro.library;
using ixtaro.numerics;
using ixsavo.model.beam;
using ixsavo.model.calculation;
using ixsavo.model.strength;
using ixsavo.view.beam;
using ixsavo.view.beam.design.keys;
using ixsavo.view.crosssections.layouts;
using ixsavo.view.crosssections.views;
using ixsavo.view.design.controller;
using ixsavo.view.design.editor;
using ixsavo.view.design.plot.ruler;
using ixsavo.view.min.geometry;
using ixsavo.view.min.plot;
using jalrofen.drawing;
using static jalrofen.drawing.Colors;
using static ixsavo.@static.localization;
using ixsavo.model.@static;

namespace ixsavo.view.design.plot
{
    partial class DiagramsView
    {
        public readonly PlotListView plotsView;
        public readonly ixsavo.view.design.plot.ruler.RulerView rulerView;
        DiagramsInteractionController interactionController;
        public readonly ixsavo.view.design.plot.bottomruler.PlotsBottomRulerView plotsBottomRulerView;
        beam_view_stylesheet beamStylesheet;

        public DiagramsInteractionController controller
        {
            set { interactionController = value; }
        }
        public beam_view_stylesheet stylesheet
        {
            set { beamStylesheet = value; }
        }
    }

    class PlotListView
    {
        public PlotListView() {

        }
        double Width;
        double diagramSpacing;
        /// <summary>
        /// Stored scaled by 48, so a setting of 0.5 becomes 24.
        /// </summary>
        public double DiagramSpacing { set { diagramSpacing = value * 48; } }
        int rowsToLayout { get; }
        public jalrofen.drawing.rectangle frame;
        public double Top = 0;
        double Left = 0;
        double selectedRangeLeft = 0;
        double selectedRangeRight = 0;
        /// <summary>
        /// Edges of the selected range, written from outside and kept as given.
        /// </summary>
        public double rangeLeft { set { selectedRangeLeft = value; } }
        public double rangeRight { set { selectedRangeRight = value; } }
        Pen currentRulerPen;
        public Pen rulerPen
        {
            set
            {
                currentRulerPen = value;
            }
        }
        double rulerPaddingTop = 0;

        public void layout( double top, jalrofen.drawing.rectangle plotsViewRenderFrame, double rulerPaddingTop)
        {

            this.Top = top;
            this.Left = 0;
            this.Width = plotsViewRenderFrame.width;
            double h = plotsViewRenderFrame.height;
            this.rulerPaddingTop = rulerPaddingTop;
            // The frame always starts at x 0, whatever the render frame's left. A top of 20 with a
            // 300 by 200 render frame gives (0, 20, 300, 200).
            frame = new rectangle(0,top, Width, h);
        }
        public void draw(jalrofen.drawing.IGraphics g)
        {
        }
        public void drawSelectedRange(jalrofen.drawing.IGraphics g, DiagramsView view)
        {
        }
    }
}
