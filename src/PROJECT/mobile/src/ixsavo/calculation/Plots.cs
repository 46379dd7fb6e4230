/*
 * Samples a beam's equation partitions into its diagrams. Points are spread over each partition in
 * proportion to its length. Each partition's coefficients are evaluated at positions measured from
 * its left end. The results fill the shear, axial, moment, slope and deflection vectors, with the
 * axial force also split into positive and negative parts.
 */
using beamer.model.forces;
using jalrofen.app;
using jalrofen.numerics;
using ixsavo.model.design.loads;
using ixsavo.model.plots;
using ixsavo.model.forces;
using System;
using System.Collections.Generic;
using System.Linq;
using ixsavo.model.equations;
using ixtaro.numerics;
using static ixsavo.equations.CoefficientEquationsUtils;

namespace ixsavo.calculation;

internal static class Plots
{
    /// <summary>
    /// The beam's diagrams: its equations taken along it, each part at both its ends (so that steps show) and at even
    /// points between, about <paramref name="gridSize"/> over the whole beam.
    /// </summary>
    public static shear_moment_deflection_plots sample(EquationPartition[] partitions, double beamLength, int gridSize)
    {
        var points = new List<(double x, EquationPartition part)>();
        foreach (var part in partitions)
        {
            var (a, b) = (part.left.value, part.right.value);
            // Each part gets at least one interval. For example, with gridSize 200 on a 10 m beam,
            // a 2.5 m part gets n = 50, so 51 points.
            var n = Math.Max(1, (int)Math.Ceiling(gridSize * (b - a) / beamLength));
            // Both ends of each part are kept, so neighbouring parts share an x and a jump shows
            // as two points there.
            for (var k = 0; k <= n; k++) points.Add((a + (b - a) * k / n, part));
        }
        NumericVector curve(Func<(double x, EquationPartition part), double> value)
        {
            var v = new NumericVector(points.Count);
            for (var i = 0; i < points.Count; i++) v[i] = new NumericValue(value(points[i]), 0);
            return v;
        }
        // Equations are evaluated at x − left, the distance from the part's own left end.
        Func<(double x, EquationPartition part), double> of(Func<coefficient_equations, NumericVector> coefficients) =>
            p => valueAt(coefficients(p.part.aggregate), p.x - p.part.left.value);
        var axial = of(e => e.forceXCoefficients);
        return new shear_moment_deflection_plots
        {
            X = curve(p => p.x),
            Forces = curve(of(e => e.forceCoefficients)),
            ForcesX = curve(axial),
            ForcesX_positive = curve(p => Math.Max(0, axial(p))),
            ForcesX_negative = curve(p => Math.Min(0, axial(p))),
            Moments = curve(of(e => e.momentCoefficients)),
            Thetas = curve(of(e => e.thetaCoefficients)),
            DeltasX = curve(of(e => e.deltaXCoefficients)),
            Deltas = curve(of(e => e.deltaCoefficients)),
        };
    }
}
