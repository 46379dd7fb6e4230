/*
 * Declares three plain data records for stress results. One holds three scalar maxima: shear, top
 * bending and bottom bending multipliers. One holds a cross-section axis with shear and bending
 * multiplier vectors. One holds x positions with shear, top bending and bottom bending stress
 * vectors.
 */
using beamer.model.db;
using beamer.model.material;
using jalrofen.vectors;
using ixtaro.laron;
using ixtaro.laron.measure;
using ixtaro.numerics;
using math = jalrofen.math.std.math;

namespace beamer.model.calculation
{
    struct intermediate_stress_result_horizontal
    {
        public double maxShearStressMultiplier;
        public double maxBendingStressMultiplierTop;
        public double maxBendingStressMultiplierBottom;
    }

    struct intermediate_stress_result_vertical
    {
        public NumericVector crossSectionAxis;
        public Vector shearStressMultiplier;
        public Vector bendingStressMultiplier;
    }

    struct internal_stress_ruler_values
    {
        public NumericVector x;
        public NumericVector shearStress;
        public NumericVector bendingStressTop;
        public NumericVector bendingStressBottom;
    }
}
