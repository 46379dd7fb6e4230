namespace ixsavo.view.util {
    /// <summary>The glyphs of the cell menu's buttons.</summary>
    static class IconNames {
        public const string SYMBOL_MINUS = "\u2212";
        public const string SYMBOL_DOTS_HORIZONTAL = "\u22EF";
    }
}
