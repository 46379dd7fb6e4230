namespace beamer.view.render
{
    /// <summary>
    /// Shared constants of the beam renderers; widths here are at drawing scale 1.
    /// </summary>
    static class DrawingConstants
    {
        /// <summary>Line width at a drawing scale of 1.</summary>
        public const double LINE_WIDTH_SCALING_IN_DEFAULT_SCALE = 1;
    }
}
