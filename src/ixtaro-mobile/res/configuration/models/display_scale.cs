namespace jalrofen.app
{
    /// <summary>How much of a view's width is kept as margin around drawn numbers, for phone, tablet and desktop widths.</summary>
    struct display_scale
    {
        public float[] scaleFractions => new[] { 0.05f, 0.08f, 0.1f };
    }
}
