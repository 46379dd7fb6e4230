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
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void drawHoverLink(
            IGraphics g,
            Matrix worldToScreen,
            (DrawingState, SelectionState, DraggingState) state,
            Dictionary<string, frame_node> nodesLookup
        ) {
        }
    }
}
