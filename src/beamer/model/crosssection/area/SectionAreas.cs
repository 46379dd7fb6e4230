/*
 * Turns each section kind's dimensions into outline paths. Every dimension passes through si
 * first; polygon then takes the scale followed by x, y vertex pairs, and circle takes the centre,
 * the radius, the scale and the quality. Only the circle calls use quality. Every outer polygon
 * runs counterclockwise when y points up. The rectangular pipe traces its void the other way
 * round, and the round pipe asks for its inner circle clockwise.
 */
using System;
using beamer.crosssection;
using beamer.model.render;
using static beamer.model.crosssection.area.SectionPaths;

namespace beamer.model.crosssection.area
{
    /* The outline of each kind of section from its dimensions, in m times scale; the section's bounding box starts at (0, 0). */

    static class IBeamArea
    {
        public static rasterized_path[] getPathForScale(IBeamCrossSection m, double scale, RasterQuality quality)
        {
            // c is half the wider flange, so the web and both flanges centre on x = c and the
            // wider flange starts at x = 0. For example, bt = 0.2 and bb = 0.15 give c = 0.1 and a
            // bottom flange from 0.025 to 0.175.
            double h = si(m.totalHeight), tw = si(m.middleSectionThickness), bt = si(m.topSectionLength), tt = si(m.topSectionThickness),
                bb = si(m.bottomSectionLength), tb = si(m.bottomSectionThickness), c = Math.Max(bt, bb) / 2;
            return new[] { polygon(scale, c - bb / 2, 0, c + bb / 2, 0, c + bb / 2, tb, c + tw / 2, tb, c + tw / 2, h - tt, c + bt / 2, h - tt,
                c + bt / 2, h, c - bt / 2, h, c - bt / 2, h - tt, c - tw / 2, h - tt, c - tw / 2, tb, c - bb / 2, tb) };
        }
    }

    static class CChannelArea
    {
        public static rasterized_path[] getPathForScale(CChannelCrossSection m, double scale, RasterQuality quality)
        {
            // The web stands from x = 0 to tw, and both flanges run right from it with their own
            // lengths and thicknesses, so the open side faces +x.
            double h = si(m.totalHeight), tw = si(m.middleSectionThickness), bt = si(m.topSectionLength), tt = si(m.topSectionThickness),
                bb = si(m.bottomSectionLength), tb = si(m.bottomSectionThickness);
            return new[] { polygon(scale, 0, 0, bb, 0, bb, tb, tw, tb, tw, h - tt, bt, h - tt, bt, h, 0, h) };
        }
    }

    static class AngleArea
    {
        public static rasterized_path[] getPathForScale(AngleCrossSection m, double scale, RasterQuality quality)
        {
            // The legs share the corner at the origin: the horizontal leg runs along the bottom to
            // lh, and the vertical leg runs up the left side to lv.
            double lh = si(m.horizontalLegLength), th = si(m.horizontalLegThickness), lv = si(m.verticalLegLength), tv = si(m.verticalLegThickness);
            return new[] { polygon(scale, 0, 0, lh, 0, lh, th, tv, th, tv, lv, 0, lv) };
        }
    }

    static class TBeamArea
    {
        public static rasterized_path[] getPathForScale(TBeamCrossSection m, double scale, RasterQuality quality)
        {
            // The flange is on top and the web is centred under it at c = b / 2. For example, b =
            // 0.2 and tw = 0.01 put the web between x = 0.095 and 0.105.
            double h = si(m.totalHeight), tw = si(m.middleSectionThickness), b = si(m.topSectionLength), tf = si(m.topSectionThickness), c = b / 2;
            return new[] { polygon(scale, c - tw / 2, 0, c + tw / 2, 0, c + tw / 2, h - tf, b, h - tf, b, h, 0, h, 0, h - tf, c - tw / 2, h - tf) };
        }
    }

    static class LippedAngleArea
    {
        public static rasterized_path[] getPathForScale(LippedAngleCrossSection m, double scale, RasterQuality quality)
        {
            // Both legs share the thickness t. Each lip turns from a leg's free end into the space
            // between the legs and reaches d from that leg's outer face.
            double lh = si(m.horizontal_leg_length), lv = si(m.vertical_leg_length), t = si(m.thickness), d = si(m.lip_length);
            return new[] { polygon(scale, 0, 0, lh, 0, lh, d, lh - t, d, lh - t, t, t, t, t, lv - t, d, lv - t, d, lv, 0, lv) };
        }
    }

    static class LippedCChannelArea
    {
        public static rasterized_path[] getPathForScale(LippedCChannelCrossSection m, double scale, RasterQuality quality)
        {
            // The web runs along the left side. Both lips lie between x = b - t and b: the bottom
            // one rises to d and the top one drops to h - d.
            double h = si(m.totalHeight), t = si(m.thickness), b = si(m.flange_width), d = si(m.lip_length);
            return new[] { polygon(scale, 0, 0, b, 0, b, d, b - t, d, b - t, t, t, t, t, h - t, b - t, h - t, b - t, h - d, b, h - d, b, h, 0, h) };
        }
    }

    static class LippedZArea
    {
        public static rasterized_path[] getPathForScale(LippedZCrossSection m, double scale, RasterQuality quality)
        {
            // r is the top flange's right edge. The web spans x = bb - t to bb and the top flange
            // starts at the web's left face, so bb = 0.07, bt = 0.06 and t = 0.002 give r = 0.128.
            double h = si(m.depth), t = si(m.thickness), bt = si(m.top_flange_width), bb = si(m.bottom_flange_width), d = si(m.lip_length), r = bb - t + bt;
            return new[] { polygon(scale, 0, 0, bb, 0, bb, h - t, r - t, h - t, r - t, h - d, r, h - d, r, h, bb - t, h, bb - t, t, t, t, t, d, 0, d) };
        }
    }

    static class RectangularSolidArea
    {
        public static rasterized_path[] getPathForScale(RectangularSolidCrossSection m, double scale, RasterQuality quality)
        {
            double h = si(m.height), w = si(m.width);
            return new[] { polygon(scale, 0, 0, w, 0, w, h, 0, h) };
        }
    }

    static class RectangularPipeArea
    {
        public static rasterized_path[] getPathForScale(RectangularPipeCrossSection m, double scale, RasterQuality quality)
        {
            double h = si(m.totalHeight), w = si(m.totalWidth), th = si(m.horizontalWallThickness), tv = si(m.verticalWallThickness);
            // The void is the outline inset by tv at the sides and by th at top and bottom. For
            // example, w = 0.1, h = 0.2, tv = 0.005 and th = 0.008 leave x from 0.005 to 0.095 and
            // y from 0.008 to 0.192.
            return new[] { polygon(scale, 0, 0, w, 0, w, h, 0, h), polygon(scale, tv, th, tv, h - th, w - tv, h - th, w - tv, th) };
        }
    }

    static class RoundSolidArea
    {
        public static rasterized_path[] getPathForScale(RoundSolidCrossSection m, double scale, RasterQuality quality)
        {
            var r = si(m.diameter) / 2;
            // Centring the circle at (r, r) puts its bounding box at the origin.
            return new[] { circle(r, r, r, scale, quality) };
        }
    }

    static class RoundPipeArea
    {
        public static rasterized_path[] getPathForScale(RoundPipeCrossSection m, double scale, RasterQuality quality)
        {
            double r = si(m.outerDiameter) / 2, ri = si(m.innerDiameter) / 2;
            // An inner diameter of zero or less returns only the outer circle, which gives a solid
            // disc. Otherwise the void's circle shares the outer circle's centre.
            return ri > 0 ? new[] { circle(r, r, r, scale, quality), circle(r, r, ri, scale, quality, clockwise: true) } : new[] { circle(r, r, r, scale, quality) };
        }
    }
}
