using ixtaro.numerics;
using ixtaro.system.formatting;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.config;
using snow.number.extensions;
using jalrofen.app;
using ixsavo.view.beam;
using frame.view.editor.view;
using frame.model.file;

namespace frame.view.editor.render {
    internal static class RenderUtils {
        /// <summary>A position in metres.</summary>
        public static Vector worldPt(vector_with_units position) => frame.view.editor.controller.FrameDesignViewController.world(position);

        /// <summary>Where a world position (metres) falls on the editor.</summary>
        public static Vector screenPt(vector_with_units position, Matrix worldToScreen) => ((point)worldPt(position)).transformedBy(worldToScreen);

        public static Vector screenPtForWorldNode(frame_node node, Matrix worldToScreen) => screenPt(node.position, worldToScreen);
    }
}
