namespace ixsavo.view.beam {
    /// <summary>Sizes of the beam as the canvas draws it.</summary>
    internal static class beam_styles {
        /// <summary>The beam's thickness on screen: the given fraction of the smaller of the canvas' reference heights.</summary>
        public static double getBeamHeight(double compactHeight, double regularHeight, double fraction) => fraction * System.Math.Min(compactHeight, regularHeight);
    }
}
