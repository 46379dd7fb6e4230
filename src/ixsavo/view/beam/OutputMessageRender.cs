/*
 * Shows one analysis status message centred along the bottom of the editor, chosen from the
 * solver's output flags. The message sits on a translucent panel in the user's theme, or the
 * current theme when there is no user.
 */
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
        static theme theme { [MethodImpl(MethodImplOptions.NoInlining)] get => theme.current; }

        /// <summary>
        /// The default arm covers addLoad and any other case.
        /// </summary>
        static string text(_case message) => message switch {
            _case.addSupport => "Add a support to the frame.",
            _case.addMoreSupports => "The frame cannot stand: add more supports or fix a hinge.",
            _ => "Add a load to a node or a beam.",
        };

        /// <summary>
        /// The default arm covers someLoadsIgnored and any other case.
        /// </summary>
        static string text(Cases message) => message switch {
            Cases.fatalError => "The frame could not be analysed.",
            Cases.equilibriumChecksFailed => "The results do not balance the loads.",
            _ => "Some loads were left out of the analysis.",
        };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void draw(IGraphics g, rectangle _frame, frame_solver_output_flags flags, user_context user) {
            // the first message that applies, along the bottom of the editor
            var message = flags.displayAddOneSupport ? text(_case.addSupport)
                : flags.displayAddMoreSupports ? text(_case.addMoreSupports)
                : flags.fatalError ? text(Cases.fatalError)
                : flags.equilibriumChecksFailed ? text(Cases.equilibriumChecksFailed)
                : flags.someLoadsIgnored == true ? text(Cases.someLoadsIgnored)
                : flags.displayAddOneLoad ? text(_case.addLoad) : null;
            // Flags are checked in order: one support, more supports, fatal error, failed
            // equilibrium checks, ignored loads, missing load. The first true flag wins.
            // someLoadsIgnored is compared with true, so null counts as false. With no flag set,
            // nothing is drawn.
            if (message == null) return;
            var font = new Font("Helvetica", 14);
            var size = Font.measureStringToSize(message, font);
            // The text is centred across the frame, 16 px above its bottom. The panel behind it
            // adds 8 px on each side and 4 px above and below, at 85% opacity.
            var at = new point(_frame.x + (_frame.width - size.x) / 2, _frame.bottom - 16);
            g.fillRectangle(new rectangle(at.x - 8, at.y - size.y - 4, size.x + 16, size.y + 8), (user?.theme ?? theme).bg.withAlpha(0.85));
            g.drawText(message, font, new SolidBrush((user?.theme ?? theme).foreground), at);
        }
    }
}
