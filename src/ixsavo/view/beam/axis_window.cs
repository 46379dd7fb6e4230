using System;

namespace ixsavo.view.beam {
    /// <summary>The span of the screen x that the beam takes: what the loads' glyphs are trimmed to.</summary>
    internal class axis_window {
        public readonly double min, max;
        public axis_window(double min, double max) { this.min = Math.Min(min, max); this.max = Math.Max(min, max); }

        /// <summary>Where the stretch from initial to initial + delta starts and how wide it is, trimmed to the window
        /// (a stretch's end points counted in the width only when include_vertices_in_delta).</summary>
        public (double x, double w) trim_and_locate(double initial, double delta, bool include_vertices_in_delta) {
            var a = Math.Clamp(Math.Min(initial, initial + delta), min, max);
            var b = Math.Clamp(Math.Max(initial, initial + delta), min, max);
            return (a, b - a + (include_vertices_in_delta && b > a ? 1 : 0));
        }
    }

    /// <summary>The part of an axis window a load starts in.</summary>
    internal class loadTrimmedWindow {
        public readonly double initial_x;
        public loadTrimmedWindow(axis_window axis_window) { initial_x = axis_window.min; }
    }
}
