/*
 * Builds one set of force, moment, theta and delta curves from several load cases. It samples the
 * beam at evenly spaced points and keeps, at each point, the value with the largest magnitude
 * among the cases. Every curve is produced by the same local sampler, which finds each case's
 * equation piece covering the point.
 */
using ixtaro.numerics;
using numbers;
using ixsavo.model.calculation;
using ixsavo.model.plots;
using System;
using System.Linq;
using ixsavo.model.equations;
using static ixsavo.equations.CoefficientEquationsUtils;

namespace ixsavo.analysis
{
    internal static class Envelope
    {
        /// <summary>
        /// The envelope of load cases' diagrams: at even points along the beam, each curve's value of the largest magnitude
        /// among the cases.
        /// </summary>
        public static shear_moment_deflection_plots of(full_results[] cases, double beamLength, int gridSize)
        {
            // Yields gridSize + 1 positions from 0 to beamLength inclusive; for example,
            // beamLength 10 with gridSize 4 gives 0, 2.5, 5, 7.5 and 10.
            var xs = Enumerable.Range(0, gridSize + 1).Select(i => beamLength * i / gridSize).ToArray();
            NumericVector curve(Func<coefficient_equations, NumericVector> coefficients, Func<double, double> keep = null)
            {
                var v = new NumericVector(xs.Length);
                for (var i = 0; i < xs.Length; i++)
                {
                    var x = xs[i];
                    // Per case, takes the last piece whose left end is at or before x, which
                    // relies on pieces being ordered by left. Before the first left end it falls
                    // back to the first piece, and a case with no pieces drops out. The polynomial
                    // is evaluated at the offset from that piece's left end.
                    var values = cases.Select(c => c.flattenedEquations.LastOrDefault(p => p.left.value <= x) ?? c.flattenedEquations.FirstOrDefault())
                        .Where(p => p != null).Select(p => (keep ?? (y => y))(valueAt(coefficients(p.aggregate), x - p.left.value)));
                    // MaxBy(Math.Abs) keeps the signed value, so -8 beats 5, and on a tie the
                    // earlier case wins; with no values left the entry is 0.
                    v[i] = new NumericValue(values.DefaultIfEmpty(0).MaxBy(Math.Abs), 0);
                }
                return v;
            }
            return new shear_moment_deflection_plots
            {
                X = xvector(xs),
                Forces = curve(e => e.forceCoefficients),
                ForcesX = curve(e => e.forceXCoefficients),
                ForcesX_positive = curve(e => e.forceXCoefficients, n => Math.Max(0, n)),
                ForcesX_negative = curve(e => e.forceXCoefficients, n => Math.Min(0, n)),
                Moments = curve(e => e.momentCoefficients),
                Thetas = curve(e => e.thetaCoefficients),
                DeltasX = curve(e => e.deltaXCoefficients),
                Deltas = curve(e => e.deltaCoefficients),
            };
        }

        /// <summary>
        /// Wraps the positions as NumericValues with the same second argument, 0, that curve uses
        /// for its values.
        /// </summary>
        static NumericVector xvector(double[] xs)
        {
            var v = new NumericVector(xs.Length);
            for (var i = 0; i < xs.Length; i++) v[i] = new NumericValue(xs[i], 0);
            return v;
        }
    }
}
