/*
 * Writes a node's support reactions as text near its screen point: horizontal force, vertical
 * force and moment. Each has its own offset and sign rule and is drawn through drawReaction.
 */
using System.Runtime.CompilerServices;
using ixtaro.numerics;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.config;
using jalrofen.app;
using snow.number.extensions;
using frame.view.editor.model;
using frame.model.file;
using ixtaro.system.formatting;

namespace frame.view.editor.render {
    internal static partial class NodeReactionRender {
        static color labelColor { [MethodImpl(MethodImplOptions.NoInlining)] get => jalrofen.core.config.theme.current.foreground; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void maybeDrawFx(
            IGraphics g,
            value_with_units? val,
            Vector screenPt,
            Pen pen,
            LightweightUserUnitsFacade units,
            number_display_formatting format
        ) {
            // Positive values go 100 px right and 20 px up with an Nx label. Negative values go 20
            // px left and 100 px down with an Fx label.
            void f(value_with_units val, bool up) {
                var drawPt = new Vector(
                    screenPt.x + (up ? +100 : -20),
                    screenPt.y + (up ? -20 : +100)
                );
                drawReaction(g, drawPt, (up ? "Nx = " : "Fx = ") + val.format(units, format), FrameStyles.forceReactionColor);
            }

            // A null value, or one exactly zero, draws nothing.
            if (val is { } v) {
                if (v.value > 0) f(v, true);
                if (v.value < 0) f(v, false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void maybeDrawFy(
            IGraphics g,
            value_with_units? val,
            Vector screenPt,
            Pen pen,
            LightweightUserUnitsFacade units,
            number_display_formatting format
        ) {
            void f(value_with_units val, bool up) {
                var magnitude = val
                    .Absolute()
                    .convertTo(ForceUnits.KiloNewton.key).value;

                // The magnitude is taken in kilonewtons, and only values from 0.01 to 1000 kN are
                // labelled. For example, 0.005 kN or 1500 kN draw nothing.
                if (magnitude > 1000 || magnitude < 0.01) {
                }
                else {
                    Vector drawPt;
                    // Positive values sit 20 px left of and 70 px above the node. Negative values
                    // sit 20 px right of and 70 px below it.
                    if (up) {
                        drawPt = new Vector(screenPt.x - 20, screenPt.y - 70);
                    }
                    else {
                        drawPt = new Vector(screenPt.x + 20, screenPt.y + 70);
                    }

                    if ((up && val.value < 0) || (!up && val.value > 0)) {
                        drawReaction(g, drawPt, "Vy = " + val.format(units, format), FrameStyles.forceReactionColor);
                    }
                    else {
                        drawReaction(g, drawPt, "Vy = " + val.format(units, format), FrameStyles.forceReactionColor);
                    }
                }
            }

            if (val is { } v) {
                if (v.value > 0) f(v, true);
                if (v.value < 0) f(v, false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void maybeDrawMz(
            IGraphics g,
            value_with_units? val,
            Vector screenPt,
            Pen pen,
            LightweightUserUnitsFacade units,
            number_display_formatting format
        ) {
            if (val is { } v) {
                // The sign moves into the arrow: positive gets ↺, negative or zero gets ↻. The
                // printed magnitude is absolute.
                var sym = v.value > 0 ? "↺" : "↻";
                var drawPt = new Vector(screenPt.x - 70, screenPt.y + 20);
                drawReaction(g, drawPt, (sym + " Mz = " + v.Absolute().format(units, format)).Trim(), FrameStyles.moments);
            }
        }
    }
}
