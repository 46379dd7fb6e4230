using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;
using ixsavo.style;
using ixsavo.constants;
using jalrofen.app;
using frame.model.api;
using jalrofen.core.config;
using jalrofen.config;
using frame.model.context;
using frame.model.file;
using inplace;
using ixsavo.model.design.specs;
using ixsavo.model.design;
using ixsavo.model.results;
using jalrofen.system;
using frame.view.editor.view;
using jalrofen.view;
using jalrofen.app.persistence;
using ixsavo.view.beam;

namespace frame.view.editor.render {
    using _case = editor_message._case;
    using Cases = system_message.Cases;

    internal static class OutputMessageRender {
        static theme theme { [MethodImpl(MethodImplOptions.NoInlining)] get => Application.shared.selected_user_context.theme.value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void draw(IGraphics g, rectangle _frame, frame_solver_output_flags flags, user_context user) {
        }
    }
}
