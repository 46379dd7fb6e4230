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
        }
    }
}
