/*
 * Places one equation row of the equations page below a header band. Row n starts n row heights,
 * plus the header row height and its 8-unit margin, down from the frame top. Its caption and view
 * are drawn in 26-point bold monospace from a 33-unit left label datum.
 */
using ixtaro.drawing.structuredtext;
using jalrofen.app;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using ixsavo.model.design;
using ixsavo.model.equations;

namespace ixsavo.view.design.equations
{
    internal static partial class EquationsPageRender
    {
        #region layout

        public static double headerRowHeight =>
            UIKitConfigHelper.barButtonHeight;

        public static double headerBottomMargin =>
            8.0;

        public static double rowHeight =>
            UIKitConfigHelper.barButtonHeight * 2.0;

        static double leftLabelsDatum =>
            33.0;

        #endregion

        public static void paint(IGraphics g, rectangle _frame, theme theme, LightweightUserUnitsFacade userUnits, number_display_formatting notation, bool usingAbsoluteCoords, (object caption, (string, SumArray) view, EquationPartition eq) v, int row)
        {
            // Only the width of this frame is passed on. With a bar button height of 40, row 2
            // would begin 2·80 + 40 + 8 = 208 below the frame top.
            rectangle frame = new rectangle(_frame.x, _frame.y + row * rowHeight + headerRowHeight + headerBottomMargin, _frame.width, rowHeight);
            drawEquationRow(g, frame.width, v.caption, new Vector(leftLabelsDatum, row * rowHeight + headerRowHeight + headerBottomMargin), v.view, new Font(FontFactory.MonoBold, 26.0), new SolidBrush(theme.fg3), userUnits);
        }
    }
}
