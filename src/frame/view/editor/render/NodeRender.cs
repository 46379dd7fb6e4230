/*
 * Draws overlays on the nodes: reaction labels from the analysis results, the coordinates of the
 * dragged or selected node, and a ring round the node that a beam being drawn will end on. Labels
 * use default units and human-readable formatting rather than settings passed in.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using frame.view.editor.view;
using jalrofen.drawing;
using jalrofen.drawing.extensions;
using jalrofen.drawing.shapes;
using ixsavo.view.beam;
using jalrofen.view;
using ixsavo.constants;
using jalrofen.app;
using frame.model.api;
using ixsavo.model.design;
using ixtaro.numerics;
using jalrofen.config;
using jalrofen.vectors;
using optional = frame.view.editor.view.SelectionState.optional;
using shapePoint = jalrofen.drawing.point;
using frame.model.file;

namespace frame.view.editor.render {
    internal static class NodeRender {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void drawNodeReactions(
            IGraphics g,
            FrameViewModel model,
            Matrix worldToScreen,
            SelectionState state,
            Dictionary<string, editor_node_results> nodeResultsLookup
        ) {
            var (units, format) = (LightweightUserUnitsFacade.createDefaults(), number_display_formatting.humanReadable);
            var pen = new Pen(FrameStyles.forceReactionColor, 1.0);
            foreach (var node in model.frame.nodes) {
                // Nodes with no entry in the results lookup get no labels.
                if (!nodeResultsLookup.TryGetValue(node.id, out var results)) continue;
                var screenPt = RenderUtils.screenPtForWorldNode(node, worldToScreen);
                // f1, f2 and f3 go to the Fx, Fy and Mz drawers in that order.
                NodeReactionRender.maybeDrawFx(g, results.reactions.f1, screenPt, pen, units, format);
                NodeReactionRender.maybeDrawFy(g, results.reactions.f2, screenPt, pen, units, format);
                NodeReactionRender.maybeDrawMz(g, results.reactions.f3, screenPt, pen, units, format);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void drawSelectedNodeCoordinates(
            IGraphics g,
            FrameViewModel model,
            Matrix worldToScreen,
            (DrawingState, SelectionState, DraggingState) state,
            Dictionary<string, frame_node> frameNodes,
            rectangle screenRectangle,
            Padding safeInsets
        ) {
            var (drawing, selection, dragging) = state;
            // A node being dragged takes precedence over the selected one.
            var nodeId = dragging?.draggingNode ?? selection?.selectedNode;
            if (nodeId == null || !frameNodes.TryGetValue(nodeId, out var node)) return;
            var (units, format) = (LightweightUserUnitsFacade.createDefaults(), number_display_formatting.humanReadable);
            var text = "(" + node.position.x.format(units, format) + ", " + node.position.y.format(units, format) + ")";
            var screenPt = RenderUtils.screenPtForWorldNode(node, worldToScreen);
            var font = new Font("Helvetica", 12);
            var size = Font.measureStringToSize(text, font);
            // Placed 12 px right of and 12 px above the node, then clamped inside the safe area.
            // The right bound subtracts the text width and the top bound adds its height.
            var x = System.Math.Clamp(screenPt.x + 12, screenRectangle.left + safeInsets.left, screenRectangle.right - safeInsets.right - size.x);
            var y = System.Math.Clamp(screenPt.y - 12, screenRectangle.top + safeInsets.top + size.y, screenRectangle.bottom - safeInsets.bottom);
            g.drawText(text, font, new SolidBrush(FrameStyles.nodeSelectOutlineColor), new shapePoint(x, y));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void drawHoverLink(
            IGraphics g,
            Matrix worldToScreen,
            (DrawingState, SelectionState, DraggingState) state,
            Dictionary<string, frame_node> nodesLookup
        ) {
            // the node a beam being drawn will end on
            var (drawing, _, _) = state;
            // Draws only when the drawing end has snapped to a node id found in the lookup.
            if (drawing?.drawingEnd is not { } end || end.a == null || !nodesLookup.TryGetValue(end.a, out var node)) return;
            var screenPt = RenderUtils.screenPtForWorldNode(node, worldToScreen);
            g.setLineWidth(2.0);
            // A ring of radius 12 drawn with a 2.0 line.
            g.stroke_circle(screenPt, 12, FrameStyles.nodePreselectColor);
        }
    }
}
