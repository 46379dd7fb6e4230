namespace jalrofen.view
{
    /// <summary>The screen's margins the views keep clear.</summary>
    static class Screen
    {
        /// <summary>The status bar's height over the top of the screen.</summary>
        public const double topMargin = 20;
    }
}
