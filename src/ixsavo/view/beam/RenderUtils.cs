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
        /// <summary>A position in metres (a value without units is taken as metres).</summary>
        public static Vector worldPt(vector_with_units position) => new Vector(metres(position.x), metres(position.y));

        /// <summary>
        /// A value whose units have no name is taken as metres as it stands; any other is converted
        /// to default units.
        /// </summary>
        static double metres(value_with_units v) => v.units.nameId == null ? v.value : v.ValueInDefaultUnits;

        /// <summary>Where a world position (metres) falls on the editor.</summary>
        public static Vector screenPt(vector_with_units position, Matrix worldToScreen) => ((point)worldPt(position)).transformedBy(worldToScreen);

        public static Vector screenPtForWorldNode(frame_node node, Matrix worldToScreen) => screenPt(node.position, worldToScreen);
    }
}
