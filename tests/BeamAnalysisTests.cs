using System.Linq;
using beamer.common.constants;
using ixsavo.calculation;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixtaro.numerics;
using Xunit;

public class BeamAnalysisTests
{
    /// <summary>
    /// EI = 200e9 × 1e-4 = 2e7 N·m², the stiffness in every closed-form deflection below.
    /// </summary>
    const double E = 200e9, I = 1e-4, L = 6;
    static value_with_units v(double x, unit_info_data u) => value_with_units.fromDouble(x, u.key);
    static value_with_units m(double x) => v(x, LengthUnits.Meter);

    static minimal_beam_setup_model beam(double length, LoadModel[] points, LoadModelEx[] distributed, params (string type, double x)[] supports) => new()
    {
        beamLength = m(length),
        material = new material_model { elasticModulus = v(E, PressureUnits.Pa) },
        crossSection = new geometry_model { momentOfInertia = v(I, InertiaUnits.Meter), area = v(0.01, AreaUnits.Meter) },
        pointLoads = points, distributedLoads = distributed,
        supports = supports.Select((s, i) => new ConstraintModel { id = "S" + i, type = s.type, position = m(s.x) }).ToArray(),
    };

    static LoadModelEx uniform(double w, double a, double b) => new() { id = "w", type = LoadType.Distributed, position1 = m(a), position2 = m(b), magnitude1 = v(w, ForceDensityUnits.NewtonPerMeter), magnitude2 = v(w, ForceDensityUnits.NewtonPerMeter) };

    /// <summary>
    /// Copies the vector's values into doubles so LINQ's Max, Min, First and Last can read them.
    /// </summary>
    static double[] values(NumericVector vector) => Enumerable.Range(0, vector.Count).Select(i => vector[i].value).ToArray();

    [Fact]
    public void simply_supported_beam_under_a_midspan_point_load()
    {
        // Negative is downward: each support pushes up 5 kN, and the midspan moment is 10e3 × 6 /
        // 4 = 15 kN·m.
        const double P = -10e3;
        var (output, results) = DesignCalculation.solveCase(beam(L,
            [new LoadModel { id = "P", type = LoadType.Force, position = m(L / 2), magnitude = v(P, ForceUnits.Newton) }], [],
            (BCs.HINGE, 0), (BCs.PUSH_PULL_SUPPORT, L)), DesignCalculation.DEFAULT_GRID_SIZE);

        Assert.All(output.supportReactionsV2, r => Assert.Equal(-P / 2, r.result.fy.value, 6));
        Assert.Equal(-P * L / 4, values(results.plots.Moments).Max(), 6);
        // Deflection under the load: -10e3 × 216 / (48 × 2e7) = -2.25 mm, checked to 12 decimals.
        Assert.Equal(P * L * L * L / (48 * E * I), values(results.plots.Deltas).Min(), 12);
        Assert.Equal(-P / 2, values(results.plots.Forces).First(), 6);
    }

    [Fact]
    public void cantilever_under_a_uniform_load()
    {
        // Fixed end: 12 kN up and 2e3 × 36 / 2 = 36 kN·m. The moment plot starts at -36 kN·m, and
        // the tip sags -2e3 × 1296 / (8 × 2e7) = -16.2 mm.
        const double w = -2e3;
        var (output, results) = DesignCalculation.solveCase(beam(L, [], [uniform(w, 0, L)], (BCs.STICK_INTO_BEAM, 0)), DesignCalculation.DEFAULT_GRID_SIZE);

        var fixedEnd = Assert.Single(output.supportReactionsV2).result;
        Assert.Equal(-w * L, fixedEnd.fy.value, 6);
        Assert.Equal(-w * L * L / 2, fixedEnd.mz.value, 6);
        Assert.Equal(w * L * L / 2, values(results.plots.Moments).First(), 6);
        Assert.Equal(w * L * L * L * L / (8 * E * I), values(results.plots.Deltas).Last(), 12);
    }

    /// Two equal spans under a uniform load: the end reactions carry 3wL/8, the middle one 5wL/4, the moment over it -wL²/8.
    [Fact]
    public void two_span_continuous_beam_under_a_uniform_load()
    {
        const double w = -5e3;
        var (output, results) = DesignCalculation.solveCase(beam(2 * L, [], [uniform(w, 0, 2 * L)],
            (BCs.HINGE, 0), (BCs.PUSH_PULL_SUPPORT, L), (BCs.PUSH_PULL_SUPPORT, 2 * L)), DesignCalculation.DEFAULT_GRID_SIZE);

        var reactions = output.supportReactionsV2.Select(r => r.result.fy.value).ToArray();
        // With w = -5 kN/m and L = 6 m, the supports carry 11.25, 37.5 and 11.25 kN.
        Assert.Equal(new[] { -3 * w * L / 8, -5 * w * L / 4, -3 * w * L / 8 }, reactions, new Tolerance(1e-6));
        // The smallest moment, over the middle support, is -5e3 × 36 / 8 = -22.5 kN·m.
        Assert.Equal(w * L * L / 8, values(results.plots.Moments).Min(), 6);
        // The far end sits on a support, so it does not move.
        Assert.Equal(0, values(results.plots.Deltas).Last(), 12);
    }

    /// <summary>
    /// Relative tolerance for magnitudes above 1 and absolute below. For 37500 with eps 1e-6, the
    /// values may differ by 0.0375.
    /// </summary>
    class Tolerance(double eps) : System.Collections.Generic.IEqualityComparer<double>
    {
        public bool Equals(double a, double b) => System.Math.Abs(a - b) <= eps * System.Math.Max(1, System.Math.Abs(a));
        /// <summary>
        /// One hash for every value, so comparisons always fall through to Equals.
        /// </summary>
        public int GetHashCode(double x) => 0;
    }
}

public class BeamSupportsTests
{
    static value_with_units v(double x, unit_info_data u) => value_with_units.fromDouble(x, u.key);
    static value_with_units m(double x) => v(x, LengthUnits.Meter);
    static minimal_beam_setup_model beam(LoadModel[] loads, params ConstraintModel[] supports) => new()
    {
        beamLength = m(6), material = new material_model { elasticModulus = v(200e9, PressureUnits.Pa) },
        crossSection = new geometry_model { momentOfInertia = v(1e-4, InertiaUnits.Meter), area = v(0.01, AreaUnits.Meter) },
        pointLoads = loads, distributedLoads = [], supports = supports,
    };

    /// Fixed at 0, a gerber hinge at 4, a spring (1e6 N/m) at 6; 10 N down at 5 m and 10 N along the beam (towards the wall) at 1 m:
    /// the hinge passes no moment, so the spring and the wall each carry 5 N, the wall 20 N·m, and the beam is in compression up to the axial load.
    [Fact]
    public void a_gerber_hinge_and_a_spring_support_share_a_load()
    {
        // The last argument, 12, is the grid size.
        var (output, results) = DesignCalculation.solveCase(beam(
            [new LoadModel { id = "P", type = LoadType.Force, position = m(5), magnitude = v(-10, ForceUnits.Newton) },
             new LoadModel { id = "H", type = LoadType.Force, position = m(1), magnitude = v(-10, ForceUnits.Newton), angle = v(System.Math.PI / 2, AngleUnits.Radian) }],
            new ConstraintModel { id = "A", type = BCs.STICK_INTO_BEAM, position = m(0) }, new ConstraintModel { id = "G", type = BCs.GERBER, position = m(4) },
            new ConstraintModel { id = "B", type = BCs.SPRING, position = m(6), springConstantY = v(1e6, ForceDensityUnits.NewtonPerMeter) }), 12);

        var r = output.supportReactionsV2.ToDictionary(x => x.id, x => x.result);
        // The load along the beam sets fx = 10 at the wall. The 10 N down at 5 m splits 5/5 across
        // the hinge, and the wall's moment is 5 N × 4 m = 20 N·m.
        Assert.Equal((10, 5, 20), (r["A"].fx.value, r["A"].fy.value, r["A"].mz.value), new Tolerance3());
        Assert.Equal(5, r["B"].fy.value, 6);
        // The spring sags by its force over its stiffness: 5 / 1e6 = 5e-6 m, negative because it
        // is downward.
        Assert.Equal(-5e-6, r["B"].displacements[1].value, 12);
        // This is an exact match on x = 4, and every grid point there must show a moment of zero.
        var at4 = Enumerable.Range(0, results.plots.X.Count).Where(i => results.plots.X[i].value == 4).Select(i => results.plots.Moments[i].value);
        Assert.All(at4, moment => Assert.Equal(0, moment, 9));
        // Compression, -10 N, holds from the wall to the axial load at 1 m, and nothing acts
        // beyond it.
        Assert.Equal(-10, results.plots.ForcesX[0].value, 9);
        Assert.Equal(0, results.plots.ForcesX[results.plots.X.Count - 1].value, 9);
    }

    [Fact]
    public void a_beam_on_one_simple_support_cannot_stand()
    {
        // One roller gives a mechanism: the solver fails, no results are shown, and the user is
        // asked for more supports.
        var (output, results) = DesignCalculation.solveCase(beam([], new ConstraintModel { id = "A", type = BCs.PUSH_PULL_SUPPORT, position = m(3) }), 12);

        Assert.True(output.solverFailure);
        Assert.False(results.displayResults);
        Assert.True(results.outputFlags.displayAddMoreSupports);
    }

    class Tolerance3 : System.Collections.Generic.IEqualityComparer<(double, double, double)>
    {
        public bool Equals((double, double, double) a, (double, double, double) b) =>
            System.Math.Abs(a.Item1 - b.Item1) < 1e-6 && System.Math.Abs(a.Item2 - b.Item2) < 1e-6 && System.Math.Abs(a.Item3 - b.Item3) < 1e-6;
        public int GetHashCode((double, double, double) x) => 0;
    }
}
