/*
 * Marks each end of a beam still being drawn with a dot in the dragging colour. Nothing is drawn
 * when no drawing is in progress.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using frame.view.editor.view;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.drawing.objects;
using jalrofen.vectors;
using static ixtaro.numerics.numeric;
using jalrofen.view;
using frame.model.file;

namespace frame.view.editor.render {
    internal static class NodeBeingDrawn {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void drawDrawingNode(
            IGraphics g,
            FrameViewModel model,
            Matrix worldToScreen,
            rectangle screenRectangle,
            (DrawingState, SelectionState, DraggingState) state,
            Dictionary<string, frame_node> nodesLookup,
            Padding safeInsets
        ) {
            var (drawing, _, _) = state;
            if (drawing?.isDrawing != true) return;
            foreach (var end in new[] { drawing.drawingStart, drawing.drawingEnd }) {
                if (end is not { } e) continue;
                // An end snapped to a node id found in nodesLookup is drawn at that node; any
                // other end is drawn at its free location.
                var screenPt = e.a != null && nodesLookup.TryGetValue(e.a, out var node)
                    ? RenderUtils.screenPtForWorldNode(node, worldToScreen)
                    : RenderUtils.screenPt(e.loc, worldToScreen);
                // Ends outside the visible rectangle are skipped.
                if (!screenRectangle.contains(screenPt)) continue;
                g.fill_circle(screenPt, 6, FrameStyles.nodeDraggingColor);
            }
        }
    }
}
