using System.Diagnostics.CodeAnalysis;

using beamer.model.core;
using beamer.model.material;

using ixtaro.numerics;

using ixsavo.data;
using ixsavo.model.equations;
using ixsavo.model.element;
using System.Linq;
using frame.model.solver;
using ixtaro.frame.model;
using static ixsavo.equations.CoefficientEquationsUtils;

namespace ixsavo.equations
{
    static class EquationPartitioner
    {
        /// <summary>
        /// A span's equations: between each two ends of its loads, the axial force N, shear V, moment M, slope, deflection
        /// and axial displacement as polynomials in the distance from the part's left end. They start from the state at
        /// the span's left end; a distributed load (linear, w0 + s x) adds V' = w, M' = V, EI slope' = M, deflection' = slope;
        /// a point load steps V up by its value across the beam and N down by its value along it, a moment (counter-clockwise)
        /// steps M down. Positions run from the span's left end, the equations' bounds from the beam's.
        /// </summary>
        public static coefficient_equations[] partition(double left, double length, beam_load[] loads,
            (double N, double V, double M, double u, double v, double theta) start, double E, double I, double A)
        {
            var (ei, ea) = (E * I, E * A);
            // Cuts are every load end plus 0 and length, kept only inside [0, length], merged by
            // exact equality and sorted. For example, length 10 with a point at 4 and a
            // distributed load over 2..6 gives 0, 2, 4, 6, 10 and four parts. Length 0 gives no
            // parts.
            var cuts = loads.SelectMany(load => load switch
            {
                beam_distributed_load d => new[] { d.position.value, d.position2.value },
                beam_force_load p => new[] { p.position.value },
                beam_moment_load m => new[] { m.position.value },
                _ => new double[0],
            }).Append(0).Append(length).Where(x => x >= 0 && x <= length).Distinct().OrderBy(x => x).ToArray();
            // This is the running state: each part starts from the previous part's end values.
            var (N, V, M, u, v, theta) = start;
            var parts = new coefficient_equations[cuts.Length - 1];
            for (var i = 0; i < parts.Length; i++)
            {
                var (a, b) = (cuts[i], cuts[i + 1]);
                foreach (var load in loads)
                    switch (load)
                    {
                        // Point loads and moments act at the part's left cut, matched by exact
                        // equality, and several at one position all add. One at exactly length
                        // starts no part, so it enters no equation.
                        case beam_force_load p when p.position.value == a: V += p.valueY.value; N -= p.valueX.value; break;
                        case beam_moment_load m when m.position.value == a: M -= m.magnitude.value; break;
                    }
                double w0 = 0, s = 0, p0 = 0, t = 0;
                // Every load end is a cut, so a distributed load either covers a part whole or not
                // at all, and one covering a nonempty part has a nonzero span. Its intensity is
                // moved to a: 2 at 2 rising to 6 at 6 gives slope 1 and w0 = 4 at a = 4.
                foreach (var d in loads.OfType<beam_distributed_load>().Where(d => d.position.value <= a && d.position2.value >= b))
                {
                    var span = d.position2.value - d.position.value;
                    var (sy, sx) = ((d.valueY2.value - d.valueY.value) / span, (d.valueX2.value - d.valueX.value) / span);
                    w0 += d.valueY.value + sy * (a - d.position.value); s += sy;
                    p0 += d.valueX.value + sx * (a - d.position.value); t += sx;
                }
                // Each row integrates the one above. The divisors 2, 6, 24 and 120 go with the
                // powers, so adding a term means shifting all of them.
                var eq = new coefficient_equations
                {
                    left = new NumericValue(left + a, 0), right = new NumericValue(left + b, 0),
                    forceXCoefficients = coefficients(N, -p0, -t / 2),
                    forceCoefficients = coefficients(V, w0, s / 2),
                    momentCoefficients = coefficients(M, V, w0 / 2, s / 6),
                    thetaCoefficients = coefficients(theta, M / ei, V / (2 * ei), w0 / (6 * ei), s / (24 * ei)),
                    deltaCoefficients = coefficients(v, theta, M / (2 * ei), V / (6 * ei), w0 / (24 * ei), s / (120 * ei)),
                    deltaXCoefficients = coefficients(u, N / ea, -p0 / (2 * ea), -t / (6 * ea)),
                };
                parts[i] = eq;
                // Evaluated at the part's own length, because the polynomials run from a, not from
                // the span's left end.
                var x = b - a;
                (N, V, M, u, v, theta) = (valueAt(eq.forceXCoefficients, x), valueAt(eq.forceCoefficients, x), valueAt(eq.momentCoefficients, x),
                    valueAt(eq.deltaXCoefficients, x), valueAt(eq.deltaCoefficients, x), valueAt(eq.thetaCoefficients, x));
            }
            return parts;
        }
    }
}
