/*
 * Each class gives the points of one section kind by asking the matching area class for its
 * outline paths at scale 1 and RasterQuality.unsafe_minimal, then keeping only each
 * rasterized_path's point array. Scale 1 leaves the area class's coordinates unchanged, so the
 * points stay in its units. The classes share no state, and any of them may be called alone in any
 * order.
 */
using System.Linq;
using beamer.crosssection;
using beamer.model.crosssection.area;
using jalrofen.drawing;

namespace beamer.model.crosssection.description
{
    /* The points a section's dimensions are drawn between: the corners of its outline (the extreme points of a circle), in m. */

    static class IBeamCrossSectionDesc
    {
        /// <summary>
        /// Each rasterized_path becomes its bare point array, in the order the area class returns
        /// the paths, with no further scaling.
        /// </summary>
        public static point[][] getDescriptionPath(IBeamCrossSection model) =>
            IBeamArea.getPathForScale(model, 1, RasterQuality.unsafe_minimal).Select(p => p.path).ToArray();
    }

    static class CChannelCrossSectionDesc
    {
        /// <summary>
        /// The channel's points come by the same route as the I-beam's.
        /// </summary>
        public static point[][] getDescriptionPath(CChannelCrossSection model) =>
            CChannelArea.getPathForScale(model, 1, RasterQuality.unsafe_minimal).Select(p => p.path).ToArray();
    }

    static class AngleCrossSectionDesc
    {
        public static point[][] getDescriptionPath(AngleCrossSection model) =>
            AngleArea.getPathForScale(model, 1, RasterQuality.unsafe_minimal).Select(p => p.path).ToArray();
    }

    static class TBeamCrossSectionDesc
    {
        public static point[][] getDescriptionPath(TBeamCrossSection model) =>
            TBeamArea.getPathForScale(model, 1, RasterQuality.unsafe_minimal).Select(p => p.path).ToArray();
    }

    static class LippedAngleCrossSectionDesc
    {
        public static point[][] getDescriptionPath(LippedAngleCrossSection model) =>
            LippedAngleArea.getPathForScale(model, 1, RasterQuality.unsafe_minimal).Select(p => p.path).ToArray();
    }

    static class LippedCChannelCrossSectionDesc
    {
        /// <summary>
        /// The lipped channel goes through its own area class, not CChannelArea.
        /// </summary>
        public static point[][] getDescriptionPath(LippedCChannelCrossSection model) =>
            LippedCChannelArea.getPathForScale(model, 1, RasterQuality.unsafe_minimal).Select(p => p.path).ToArray();
    }

    static class LippedZCrossSectionDesc
    {
        /// <summary>
        /// As with the others, the result holds one array per path.
        /// </summary>
        public static point[][] getDescriptionPath(LippedZCrossSection model) =>
            LippedZArea.getPathForScale(model, 1, RasterQuality.unsafe_minimal).Select(p => p.path).ToArray();
    }

    static class RectangularSolidCrossSectionDesc
    {
        /// <summary>
        /// The solid rectangle uses the same scale-1, lowest-quality call.
        /// </summary>
        public static point[][] getDescriptionPath(RectangularSolidCrossSection model) =>
            RectangularSolidArea.getPathForScale(model, 1, RasterQuality.unsafe_minimal).Select(p => p.path).ToArray();
    }

    static class RectangularPipeCrossSectionDesc
    {
        public static point[][] getDescriptionPath(RectangularPipeCrossSection model) =>
            RectangularPipeArea.getPathForScale(model, 1, RasterQuality.unsafe_minimal).Select(p => p.path).ToArray();
    }

    static class RoundSolidCrossSectionDesc
    {
        public static point[][] getDescriptionPath(RoundSolidCrossSection model) =>
            RoundSolidArea.getPathForScale(model, 1, RasterQuality.unsafe_minimal).Select(p => p.path).ToArray();
    }

    static class RoundPipeCrossSectionDesc
    {
        /// <summary>
        /// If the area class yields several paths, they stay separate arrays and are not joined
        /// into one.
        /// </summary>
        public static point[][] getDescriptionPath(RoundPipeCrossSection model) =>
            RoundPipeArea.getPathForScale(model, 1, RasterQuality.unsafe_minimal).Select(p => p.path).ToArray();
    }
}
