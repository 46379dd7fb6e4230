/*
 * Declares section_strength, an init-only record of nullable doubles for yield and ultimate
 * stress, max_unitform_load, flexure, shear, tension and compression; any value not set stays
 * null.
 */
using jalrofen.app;
using jalrofen.config;
using jalrofen.config.units;
using jalrofen.drawing.primitives;
using ixtaro.numerics;

namespace ixsavo.crosssection
{
    internal record section_strength
    {
        public double? yield_stress { init; get; }
        public double? ultimate_stress { init; get; }
        public double? max_unitform_load { init; get; }
        public double? flexure { init; get; }
        public double? shear { init; get; }
        public double? tension { init; get; }
        public double? compression { init; get; }
    }
}
