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
}
