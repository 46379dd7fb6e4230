using ixtaro.numerics;

namespace ixsavo.view.beam {
    /// <summary>The units the canvas measures distances along the beam in.</summary>
    internal static class DistanceLabelControl {
        /// <summary>
        /// Meters; the canvas measures in them when it has no user units.
        /// </summary>
        public static unit_info defaultLengthUnits => LengthUnits.Meter.key;
    }
}
