namespace jalrofen.view {
    /// <summary>
    /// Timings the platform's portable views wait on, in seconds.
    /// </summary>
    static class PlatformConstants {
        /// <summary>Seconds a tapped list row waits before it acts on the selection, so that a drag that starts meanwhile can cancel it.</summary>
        public const double LIST_VIEW_DELAY = 0.15;
    }
}
