using beamer.model.calculation;
using beamer.model.cross_section;
using beamer.model.settings;
using jalrofen.app;
using jalrofen.config;
using jalrofen.vectors;
using System;
using ixsavo.model.calculation;
using ixsavo.model.plots;
using ixtaro.numerics;
using System.Linq;


namespace ixsavo.calculation;

internal static class CrossSectionStress
{
    /// <summary>
    /// The diagrams with the stresses along the beam (Pa, tension positive): at the top and bottom fibres N/A ∓ M/S (S the
    /// elastic section modulus about the loaded axis), and the average shear V/Aw on the web (d tw), or on the whole
    /// section without one. No bending stresses without a section modulus.
    /// </summary>
    public static ixsavo.model.plots.plots stresses(shear_moment_deflection_plots p, section_properties s)
    {
        var S = s.loadedAboutMajorAxis ? s.elastic_section_modulus_Sx : s.elastic_section_modulus_Sy;
        var shearArea = s.loadedAboutMajorAxis && s.depth is { } d && s.web_thickness_t_w is { } tw ? d * tw : s.gross_area;
        NumericVector of(Func<int, double> value)
        {
            var v = new NumericVector(p.X.Count);
            for (var i = 0; i < v.Count; i++) v[i] = new NumericValue(value(i), 0);
            return v;
        }
        double axial(int i) => p.ForcesX[i].value / s.gross_area;
        return new ixsavo.model.plots.plots
        {
            X = p.X, Forces = p.Forces, ForcesX = p.ForcesX, ForcesX_positive = p.ForcesX_positive, ForcesX_negative = p.ForcesX_negative,
            Moments = p.Moments, Thetas = p.Thetas, DeltasX = p.DeltasX, Deltas = p.Deltas,
            shearStress = of(i => p.Forces[i].value / shearArea),
            bendingStressTop = S > 0 ? of(i => axial(i) - p.Moments[i].value / S) : null,
            bendingStressBottom = S > 0 ? of(i => axial(i) + p.Moments[i].value / S) : null,
        };
    }

    /// <summary>
    /// The stresses over the section's depth (Pa, from the top) under an axial force N, a shear V and a moment M: bending
    /// N/A − M y/I, shear V Q(y)/(I b(y)) with Q the first moment of the area above y, and their combination √(σ² + 3τ²).
    /// For sections loaded about their major axis with a known depth: an I-shape's flanges and web, else a rectangle.
    /// </summary>
    public static max_internal_stress_vertical_plots? vertical(section_properties s, double N, double V, double M, int gridSize)
    {
        if (!s.loadedAboutMajorAxis || s.depth is not { } d || s.inertia_Ix <= 0) return null;
        double width(double y) => s.type == beamer.model.db.SectionTypes.i_beam && s.full_flange_width_bf is { } bf && s.flange_thickness_tf is { } tf && s.web_thickness_t_w is { } tw
            ? (Math.Abs(y) > d / 2 - tf ? bf : tw) : s.gross_area / d;
        var (step, I) = (d / gridSize, s.inertia_Ix);
        var (flexural, shear, combined) = (new NumericVector(gridSize + 1), new NumericVector(gridSize + 1), new NumericVector(gridSize + 1));
        var Q = 0.0;
        for (var i = 0; i <= gridSize; i++)
        {
            var y = d / 2 - i * step;
            if (i > 0) Q += width(y + step / 2) * (y + step / 2) * step;
            var (sigma, tau) = (N / s.gross_area - M * y / I, V * Q / (I * width(y)));
            (flexural[i], shear[i], combined[i]) = (new NumericValue(sigma, 0), new NumericValue(tau, 0), new NumericValue(Math.Sqrt(sigma * sigma + 3 * tau * tau), 0));
        }
        double largest(NumericVector v) => Enumerable.Range(0, v.Count).Max(i => Math.Abs(v[i].value));
        return new max_internal_stress_vertical_plots
        {
            FlexuralStress = flexural, DisplacementStress = shear, Stress = combined,
            MaxFlexuralStress = largest(flexural), MaxDisplacementStress = largest(shear), MaxStress = largest(combined),
            Max = (Enumerable.Range(0, flexural.Count).Min(i => flexural[i].value), Enumerable.Range(0, flexural.Count).Max(i => flexural[i].value)),
        };
    }
}
