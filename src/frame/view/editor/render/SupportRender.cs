/*
 * Draws each node's supports as marks around its screen point. A fixed x gives a bar over the left
 * half, a fixed y a bar over the top half, and a fixed rotation a full disc. Marks are sized in
 * physical inches, so they keep the same size at any zoom. They are filled, and outlined only when
 * a border colour is passed.
 */
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.app;
using ixtaro.numerics;
using frame.model.file;
using frame.view.editor.view;
using jalrofen.drawing.objects;

namespace frame.view.editor.render {
    internal static class SupportRender {
        const double supportSizeInMeters = 0.40;
        public const double nodeSizeFraction = 0.50;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void drawSupports(
            IGraphics g,
            FrameViewModel model,
            Matrix worldToScreen,
            (SelectionState, DraggingState) state,
            double intensity,
            bool drawBorder
        ) {
            var (selection, dragging) = state;
            foreach (var node in model.frame.nodes) {
                // Counts as selected when it is the selected node or the node being dragged.
                var selected = node.id == selection?.selectedNode || node.id == dragging?.draggingNode;
                // Intensity scales only the fill's alpha. The outline colour is passed without it,
                // and is null when drawBorder is false.
                drawSupport(g, worldToScreen, node,
                    (selected ? FrameStyles.supportSelectedColor : FrameStyles.supportColor).withAlpha(intensity),
                    jalrofen.core.config.theme.current.bg,
                    drawBorder ? (selected ? FrameStyles.supportSelectedOutlineColor : FrameStyles.supportOutlineColor) : null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void drawSupport(
            IGraphics g,
            Matrix worldToScreen,
            frame_node node,
            color supportColor,
            color backgroundColor,
            color? borderColor
        ) {
            var screenPt = RenderUtils.screenPtForWorldNode(node, worldToScreen);
            // Support size is 0.32 inch in logical pixels. For example, 160 per inch gives 51.2 px
            // and a corner radius of ceil(17.92) = 18.
            var supportSize = 0.32 * Application.shared.logicalPixelsPerInch;
            var cornerRadius = (0.35 * supportSize).ceiling();

            // Each constraint is tested on its own, so a node fixed in x, y and rotation gets all
            // three marks. A value counts as fixed when squish(0, 1) and round give 1.
            if (node.constrainX.squish(0, 1).round() == 1)
                drawConstraintX(g, supportColor, borderColor, screenPt, supportSize, cornerRadius);
            if (node.constrainY.squish(0, 1).round() == 1)
                drawConstraintY(g, supportColor, borderColor, screenPt, supportSize, cornerRadius);
            // Drawn last, so the disc lies over the x and y bars.
            if (node.constrainRotationZ.squish(0, 1).round() == 1)
                drawConstraintZ(g, supportColor, borderColor, screenPt, supportSize, cornerRadius);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void fillOutlineRoundedRectangle(IGraphics g, color fill, color? stroke, rectangle rect, double radius) {
            // The fill goes first so the outline stays on top. The outline is 0.008 inch wide.
            if (stroke is { } s) {
                g.fill_round_rectangle(rect, radius, fill);
                var outlineWidth = 0.008 * Application.shared.logicalPixelsPerInch;
                g.stroke_round_rectangle(rect, radius, s, outlineWidth);
            }
            else {
                g.fill_round_rectangle(rect, radius, fill);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void fillOutlineEllipse(IGraphics g, color fill, color? stroke, rectangle rect) {
            if (stroke is { } s) {
                g.fill_circle(rect, fill);
                var outlineWidth = 0.008 * Application.shared.logicalPixelsPerInch;
                g.stroke_circle(rect, s, outlineWidth);
            }
            else {
                g.fill_circle(rect, fill);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void drawConstraintX(IGraphics g, color supportColor, color? stroke, Vector screenPt, double supportSize, double cornerRadius) {
            // The left half of the square centred on the node: x, y is its top-left corner, the
            // width is half the size and the height the full size.
            var rect = new rectangle(
                screenPt.x - supportSize / 2.0,
                screenPt.y - supportSize / 2.0,
                supportSize / 2.0,
                supportSize
            );
            fillOutlineRoundedRectangle(g, supportColor, stroke, rect, cornerRadius);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void drawConstraintY(IGraphics g, color supportColor, color? stroke, Vector screenPt, double supportSize, double cornerRadius) {
            // The top half of the same square: full width, half height.
            var rect = new rectangle(
                screenPt.x - supportSize / 2.0,
                screenPt.y - supportSize / 2.0,
                supportSize,
                supportSize / 2.0
            );
            fillOutlineRoundedRectangle(g, supportColor, stroke, rect, cornerRadius);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void drawConstraintZ(IGraphics g, color supportColor, color? stroke, Vector screenPt, double supportSize, double cornerRadius) {
            // The whole square, filled as the disc it bounds.
            var rect = new rectangle(
                screenPt.x - supportSize / 2.0,
                screenPt.y - supportSize / 2.0,
                supportSize,
                supportSize
            );
            fillOutlineEllipse(g, supportColor, stroke, rect);
        }
    }
}
