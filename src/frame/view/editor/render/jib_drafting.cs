namespace frame.view.editor.render {
    /// <summary>The drafting canvas's tuning.</summary>
    static class jib_drafting {
        /// <summary>
        /// Given in inches, so it has to be turned into screen points before use.
        /// </summary>
        public static class tuning_parameters {
            /// <summary>The margin kept clear at the screen's edges, in inches.</summary>
            public const double sketching_pen_margins = 0.25;
        }
    }
}
