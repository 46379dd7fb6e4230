/*
 * Passes the blur radius and saturation factor unchanged to the graphics wrapper's own blur; nulls
 * pass through as nulls.
 */
using jalrofen.drawing;

namespace jalrofen.view {
    internal static class UIImageEffects {
        public static void ApplyBlur(
            NativeIosGraphics g,
            double? blurRadius,
            double? saturationDeltaFactor
        ) {
            g.applyBlur(blurRadius, saturationDeltaFactor);
        }
    }
}
