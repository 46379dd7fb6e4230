namespace jalrofen.view {
    /// <summary>Recommended values for the look of UI elements.</summary>
    internal static class recommended {
        /// <summary>
        /// 0 keeps the colour, 1 gives the selection colour; 0.25 moves a quarter of the way.
        /// </summary>
        public static class uiElement {
            /// <summary>How far a pressed element's colour moves toward the selection colour.</summary>
            public const double clickBlend = 0.25;
        }
    }
}
