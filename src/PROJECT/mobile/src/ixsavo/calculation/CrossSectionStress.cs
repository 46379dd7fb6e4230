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
using ixsavo.model.limits;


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
        // S is taken about the axis the section is loaded about. The top and bottom stresses are
        // left null unless it is positive.
        var S = s.loadedAboutMajorAxis ? s.elastic_section_modulus_Sx : s.elastic_section_modulus_Sy;
        // The web area d·tw is used only for major-axis loading with both values known, e.g. 0.3 m
        // × 0.008 m = 0.0024 m². Any other case uses the gross area.
        var shearArea = s.loadedAboutMajorAxis && s.depth is { } d && s.web_thickness_t_w is { } tw ? d * tw : s.gross_area;
        NumericVector of(Func<int, double> value)
        {
            var v = new NumericVector(p.X.Count);
            for (var i = 0; i < v.Count; i++) v[i] = new NumericValue(value(i), 0);
            return v;
        }
        // The axial part N/A at each sample, shared by the top and bottom fibres.
        double axial(int i) => p.ForcesX[i].value / s.gross_area;
        // A positive moment compresses the top fibre (−M/S) and stretches the bottom one (+M/S).
        // E.g. N = 0, M = 10 kN·m, S = 1e-4 m³ gives −100 MPa at the top and +100 MPa at the
        // bottom.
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
        // A profile is made only for major-axis loading with a known depth and a positive Ix.
        if (!s.loadedAboutMajorAxis || s.depth is not { } d || s.inertia_Ix <= 0) return null;
        // For an I-shape, points within tf of either face take the flange width bf and points
        // between take the web tw. Other sections, and I-shapes missing one of these values, take
        // the mean width A/d.
        double width(double y) => s.type == beamer.model.db.SectionTypes.i_beam && s.full_flange_width_bf is { } bf && s.flange_thickness_tf is { } tf && s.web_thickness_t_w is { } tw
            ? (Math.Abs(y) > d / 2 - tf ? bf : tw) : s.gross_area / d;
        // gridSize steps from the top (y = d/2) to the bottom (y = −d/2), giving gridSize + 1
        // points; e.g. d = 0.3 m over 600 steps is 0.5 mm each.
        var (step, I) = (d / gridSize, s.inertia_Ix);
        var (flexural, shear, combined) = (new NumericVector(gridSize + 1), new NumericVector(gridSize + 1), new NumericVector(gridSize + 1));
        // Q is built up from the top face, so it is 0 at the first point.
        var Q = 0.0;
        for (var i = 0; i <= gridSize; i++)
        {
            var y = d / 2 - i * step;
            // Each step adds the strip just above y: its width at mid-strip × mid-strip height ×
            // step (midpoint rule).
            if (i > 0) Q += width(y + step / 2) * (y + step / 2) * step;
            // y is measured up from the centroid, so a positive M gives compression above it.
            var (sigma, tau) = (N / s.gross_area - M * y / I, V * Q / (I * width(y)));
            (flexural[i], shear[i], combined[i]) = (new NumericValue(sigma, 0), new NumericValue(tau, 0), new NumericValue(Math.Sqrt(sigma * sigma + 3 * tau * tau), 0));
        }
        // The Max fields hold magnitudes. The Max tuple keeps the signed lowest and highest
        // bending stress.
        double largest(NumericVector v) => Enumerable.Range(0, v.Count).Max(i => Math.Abs(v[i].value));
        return new max_internal_stress_vertical_plots
        {
            FlexuralStress = flexural, DisplacementStress = shear, Stress = combined,
            MaxFlexuralStress = largest(flexural), MaxDisplacementStress = largest(shear), MaxStress = largest(combined),
            Max = (Enumerable.Range(0, flexural.Count).Min(i => flexural[i].value), Enumerable.Range(0, flexural.Count).Max(i => flexural[i].value)),
        };
    }

    /// <summary>
    /// The profile with the largest stresses along the beam at the top fibre, the centroid and the bottom fibre: tension and
    /// compression from the envelope's normal stresses (N/A at the centroid), shear from the profile's V Q/(I b); no torsion
    /// (the beam takes no torque).
    /// </summary>
    public static max_internal_stress_vertical_plots? withExtremes(max_internal_stress_vertical_plots? vertical, ixsavo.model.plots.plots envelope, section_properties s)
    {
        if (vertical is not { } v) return null;
        // A null or empty vector reads as a single 0, so Max, Min and the indexing below never see
        // an empty array.
        double[] of(NumericVector p) => Enumerable.Range(0, p?.Count ?? 0).Select(i => p[i].value).DefaultIfEmpty(0).ToArray();
        // The centroid stress is the axial part N/A alone, since bending stress is zero there.
        var (top, center, bottom, tau) = (of(envelope.bendingStressTop), of(envelope.ForcesX).Select(n => n / s.gross_area).ToArray(), of(envelope.bendingStressBottom), of(v.DisplacementStress));
        // Tension is clamped to ≥ 0 and compression to ≤ 0, so a fibre never in tension reports 0.
        // Shear is taken at the profile's first, middle and last points, i.e. the top face,
        // mid-depth and bottom face.
        return v with
        {
            maximum_top_tension = Math.Max(top.Max(), 0), maximum_top_compression = Math.Min(top.Min(), 0),
            maximum_center_tension = Math.Max(center.Max(), 0), maximum_center_compression = Math.Min(center.Min(), 0),
            maximum_bottom_tension = Math.Max(bottom.Max(), 0), maximum_bottom_compression = Math.Min(bottom.Min(), 0),
            maximum_top_shear = Math.Abs(tau[0]), maximum_center_shear = Math.Abs(tau[tau.Length / 2]), maximum_bottom_shear = Math.Abs(tau[^1]),
        };
    }

    /// <summary>The allowed stresses over the section's depth (Pa), as the stress ratios take them: Fy for the bending and the
    /// combined stress, 0.6 Fy for shear and torsion; compression negative.</summary>
    public static limit_plot_vectors limits(section_properties s, int gridSize)
    {
        // No yield stress gives NaN limits, and they carry into every ratio.
        var Fy = s.yield_stress_Fy ?? double.NaN;
        NumericVector of(double value)
        {
            var v = new NumericVector(gridSize + 1);
            for (var i = 0; i <= gridSize; i++) v[i] = new NumericValue(value, 0);
            return v;
        }
        // Shear and torsion limits are 0.6 Fy, e.g. 250 MPa gives 150 MPa. Compression limits are
        // negative, so compression ratios come out positive, e.g. −125 / −250 = 0.5.
        return new limit_plot_vectors
        {
            StressMin = of(-Fy), StressMax = of(Fy), FlexureStressMin = of(-Fy), FlexureStressMax = of(Fy), DisplacementStressMin = of(-0.6 * Fy), DisplacementStressMax = of(0.6 * Fy),
            maximum_top_tension = Fy, maximum_top_compression = -Fy, maximum_center_tension = Fy, maximum_center_compression = -Fy, maximum_bottom_tension = Fy, maximum_bottom_compression = -Fy,
            maximum_top_shear = 0.6 * Fy, maximum_top_torsion = 0.6 * Fy, maximum_center_shear = 0.6 * Fy, maximum_center_torsion = 0.6 * Fy, maximum_bottom_shear = 0.6 * Fy, maximum_bottom_torsion = 0.6 * Fy,
        };
    }

    /// <summary>The checks with the ratios at the top fibre, the centroid and the bottom fibre: each largest stress over its limit.</summary>
    public static ixsavo.limitchecks.stress_ratios ratios(ixsavo.limitchecks.stress_ratios checks, max_internal_stress_vertical_plots? vertical, limit_plot_vectors l)
        => vertical is not { } v ? checks : checks with
        {
            maximum_top_tension = v.maximum_top_tension / l.maximum_top_tension, maximum_top_compression = v.maximum_top_compression / l.maximum_top_compression,
            maximum_center_tension = v.maximum_center_tension / l.maximum_center_tension, maximum_center_compression = v.maximum_center_compression / l.maximum_center_compression,
            maximum_bottom_tension = v.maximum_bottom_tension / l.maximum_bottom_tension, maximum_bottom_compression = v.maximum_bottom_compression / l.maximum_bottom_compression,
            maximum_top_shear = v.maximum_top_shear / l.maximum_top_shear, maximum_top_torsion = v.maximum_top_torsion / l.maximum_top_torsion,
            maximum_center_shear = v.maximum_center_shear / l.maximum_center_shear, maximum_center_torsion = v.maximum_center_torsion / l.maximum_center_torsion,
            maximum_bottom_shear = v.maximum_bottom_shear / l.maximum_bottom_shear, maximum_bottom_torsion = v.maximum_bottom_torsion / l.maximum_bottom_torsion,
        };
}
