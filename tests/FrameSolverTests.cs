using frame.model.solver;
using ixtaro.frame.model;
using ixtaro.frame.solver;
using ixtaro.numerics;
using Xunit;

public class FrameSolverTests {
    static NumericValue v(double x) => new(x, 0);
    /// <summary>
    /// The same section as FrameAnalysisTests: E 200 GPa, A 0.01 m², I 1e-4 m⁴.
    /// </summary>
    static beam_input beam(int a, int b, bool hinge1 = false) =>
        new() { node0 = a, node1 = b, hinge1 = hinge1, E = v(200e9), area = v(0.01), I = v(1e-4) };

    /// Simply supported beam, 4 m, 10 kN at midspan (a node): reactions P/2, midspan moment PL/4.
    [Fact]
    public void simply_supported_beam_under_a_point_load() {
        var sol = solver.solve(new frame_input {
            nodes = [new node { x = 0, restraintX = true, restraintY = true }, new node { x = 2, fy = -10e3 }, new node { x = 4, restraintY = true }],
            beams = [beam(0, 1), beam(1, 2)],
        }).Value;

        Assert.Equal(5e3, sol.nodes[0].fy.value, 6);
        Assert.Equal(5e3, sol.nodes[2].fy.value, 6);
        Assert.Equal(0, sol.nodes[0].fx.value, 6);
        // Beam 0's moment at its midspan end is PL/4 = 10e3 · 4 / 4 = 10 kNm.
        Assert.Equal(10e3, sol.beams[0].reactions._1.mz.value, 6);
        Assert.Equal(0, sol.beams[0].reactions._0.mz.value, 6);
        // The midspan deflection is PL³/48EI with L³ = 64, giving about −6.67e-4 m.
        Assert.Equal(-10e3 * 64 / (48 * 200e9 * 1e-4), sol.nodes[1].dy.value, 12);
    }

    /// Cantilever, 3 m, 2 kN/m along it (a beam load): reaction wL, fixed-end moment wL²/2, tip deflection wL⁴/8EI.
    [Fact]
    public void cantilever_under_a_distributed_beam_load() {
        var sol = solver.solve(new frame_input {
            nodes = [new node { restraintX = true, restraintY = true, restraintZRotation = true }, new node { x = 3 }],
            beams = [beam(0, 1)],
            loads = [[new beam_distributed_load { magnitude = v(-2e3), magnitude2 = v(-2e3), position = v(0), position2 = v(3) }]],
        }).Value;

        // The reaction is wL = 2000 · 3 = 6 kN, and the fixed-end moment is wL²/2 = 2000 · 9 / 2 =
        // 9 kNm. The tip deflection uses L⁴ = 81.
        Assert.Equal(6e3, sol.nodes[0].fy.value, 6);
        Assert.Equal(9e3, sol.nodes[0].mz.value, 6);
        Assert.Equal(-2e3 * 81 / (8 * 200e9 * 1e-4), sol.nodes[1].dy.value, 12);
        Assert.Equal(0, sol.beams[0].reactions._1.mz.value, 6);
    }

    /// A cantilever hinged to a beam on a roller: the hinge passes no moment, so the roller carries nothing.
    [Fact]
    public void a_hinge_releases_the_moment_at_its_end() {
        var sol = solver.solve(new frame_input {
            nodes = [new node { restraintX = true, restraintY = true, restraintZRotation = true }, new node { x = 2, fy = -10e3 }, new node { x = 5, restraintY = true }],
            beams = [beam(0, 1, hinge1: true), beam(1, 2)],
        }).Value;

        Assert.Equal(0, sol.nodes[2].fy.value, 6);
        Assert.Equal(10e3, sol.nodes[0].fy.value, 6);
        Assert.Equal(20e3, sol.nodes[0].mz.value, 6);
        Assert.Equal(0, sol.beams[0].reactions._1.mz.value, 6);
    }

    [Fact]
    public void a_frame_without_enough_supports_has_no_solution() {
        // Only y restraints, so nothing holds the beam in x and the solver gives null.
        var sol = solver.solve(new frame_input {
            nodes = [new node { restraintY = true }, new node { x = 2, restraintY = true, fy = -1 }],
            beams = [beam(0, 1)],
        });

        Assert.Null(sol);
    }
}
