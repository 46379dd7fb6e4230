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
    }
}
