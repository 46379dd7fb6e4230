/*
 * Constants for icon-font glyphs by name; button_icon looks up a field of fa by reflection to get
 * its slot's glyph.
 */
namespace jalrofen.controls2 {
    /// <summary>Glyphs of the icon fonts, by name.</summary>
    internal static class symbols {
        /// <summary>FontAwesome.</summary>
        public static class fa {
            public const string font = "FontAwesome";
            public const string bars = "\uf0c9";
            public const string caret_down = "\uf0d7";
            /// <summary>
            /// arrow is the same glyph as caret_down.
            /// </summary>
            public const string arrow = caret_down;
            public const string rotate_right = "\uf01e";
            public const string sliders = "\uf1de";
        }
    }
}
