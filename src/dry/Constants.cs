namespace dry
{
    /// <summary>
    /// Layout measures shared by the diagram views beside a beam.
    /// </summary>
    static class Constants
    {
        /// <summary>The height a diagram is given beside a beam drawn at its usual aspect.</summary>
        public const float BEAM_ASPECT_DIAGRAM_HEIGHT = 160;
    }
}
