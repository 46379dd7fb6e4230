using System.Linq;
using frame.model.file;
using frame.service.api;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixtaro.frame.solver;
using ixtaro.numerics;
using Xunit;

public class FrameAnalysisTests {
    static value_with_units v(double x, unit_info_data u) => value_with_units.fromDouble(x, u.key);
    static vector_with_units at(double x, double y) => new() { x = v(x, LengthUnits.Meter), y = v(y, LengthUnits.Meter) };

    /// <summary>
    /// Every member gets the same steel-like section: E 200 GPa, I 1e-4 m⁴ and A 0.01 m². These
    /// match FrameSolverTests' beams.
    /// </summary>
    static BeamAnalysisFile beam(params LoadModelEx[] loads) => new() {
        material = new material_model { elasticModulus = v(200e9, PressureUnits.Pa) },
        crossSection = new geometry_model { momentOfInertia = v(1e-4, InertiaUnits.Meter), area = v(0.01, AreaUnits.Meter) },
        distributedLoads = loads.ToHashSet(),
    };

    static FrameViewModel frame(frame_node[] nodes, frame_connection[] connections, params BeamAnalysisFile[] beams) => new() {
        frame = new FrameDesignFile { nodes = nodes, connections = connections, format = new report_formatting() },
        beams = beams.Select(b => ((BeamAnalysisModel)b, (PersistedCrossSectionModel)null)).ToArray(),
    };

    /// <summary>
    /// Runs the editor's own path of input transform, solver adapter and results transform. When
    /// the solver finds no solution the results are null, but the flags still come back.
    /// </summary>
    static (frame.model.api.editor_frame_results?, frame.model.api.frame_solver_output_flags) analyse(FrameViewModel model) {
        var input = FrameInputTransformer.toFrameInput(model);
        var (solution, flags) = FrameSolverAdapter.solve(input);
        return (solution is { } s ? FrameResultsTransform.toEditorResults(model, input, s) : null, flags);
    }

    /// A portal frame fixed at its feet and pushed sideways at its top: the editor's reactions are the solver's.
    [Fact]
    public void a_portal_frame_gives_the_solvers_reactions_in_the_editor_results() {
        // Both feet are fixed in x, y and rotation, and node 1, the top of the left column, is
        // pushed 10 kN in +x.
        var model = frame([
                new frame_node { id = "0", position = at(0, 0), constrainX = 1, constrainY = 1, constrainRotationZ = 1 },
                new frame_node { id = "1", position = at(0, 3), forceX = 10e3 },
                new frame_node { id = "2", position = at(4, 3) },
                new frame_node { id = "3", position = at(4, 0), constrainX = 1, constrainY = 1, constrainRotationZ = 1 }],
            [new frame_connection { id = "c0", start = "0", end = "1" }, new frame_connection { id = "c1", start = "1", end = "2" },
             new frame_connection { id = "c2", start = "2", end = "3" }],
            beam(), beam(), beam());

        var (results, flags) = analyse(model);

        // The reference is the solver run directly on the same transformed input.
        var expected = solver.solve(FrameInputTransformer.toFrameInput(model)).Value;
        Assert.True(flags.success);
        // Missing reactions count as 0, so the free nodes compare with the solver's zeros.
        Assert.Equal(expected.nodes.Select(n => (n.fx.value, n.fy.value, n.mz.value)),
            results.Value.nodes.Select(n => (n.reactions.f1?.value ?? 0, n.reactions.f2?.value ?? 0, n.reactions.f3?.value ?? 0)));
        // Horizontal balance: the two feet together push back the 10 kN load.
        Assert.Equal(-10e3, results.Value.nodes[0].reactions.f1.Value.value + results.Value.nodes[3].reactions.f1.Value.value, 6);
        // A free node reports no reaction at all, rather than a zero.
        Assert.Null(results.Value.nodes[1].reactions.f1);
    }

    /// A member's own loads reach the frame: a pinned-roller beam under 2 kN/m over 6 m has wL²/8 at midspan.
    [Fact]
    public void a_members_distributed_load_gives_its_beams_moment_diagram() {
        // A uniform −2 kN/m, downward, over the whole 6 m.
        var w = new LoadModelEx {
            id = "w", type = LoadType.Distributed, position1 = v(0, LengthUnits.Meter), position2 = v(6, LengthUnits.Meter),
            magnitude1 = v(-2e3, ForceDensityUnits.NewtonPerMeter), magnitude2 = v(-2e3, ForceDensityUnits.NewtonPerMeter),
        };
        // Node 0 is pinned in x and y, and node 1 is a roller restrained only in y.
        var model = frame([new frame_node { id = "0", position = at(0, 0), constrainX = 1, constrainY = 1 }, new frame_node { id = "1", position = at(6, 0), constrainY = 1 }],
            [new frame_connection { id = "c0", start = "0", end = "1" }], beam(w));

        var diagram = analyse(model).Item1.Value.beams.Single().results.plots.Value.internalForces;

        // The midspan moment is wL²/8 = 2000 · 36 / 8 = 9000 Nm.
        Assert.Equal(2e3 * 36 / 8, diagram.Max(p => p.moment), 6);
        // The end shears are ±wL/2 = ±6 kN: positive at the start and negative at the end.
        Assert.Equal(6e3, diagram.First().shear, 6);
        Assert.Equal(-6e3, diagram.Last().shear, 6);
    }

    [Fact]
    public void a_frame_that_cannot_stand_has_no_results_and_asks_for_more_supports() {
        // Only vertical restraints, so nothing holds the frame in x and it is a mechanism.
        var model = frame([new frame_node { id = "0", position = at(0, 0), constrainY = 1 }, new frame_node { id = "1", position = at(4, 0), constrainY = 1, forceY = -1 }],
            [new frame_connection { id = "c0", start = "0", end = "1" }], beam());

        var (results, flags) = analyse(model);

        Assert.Null(results);
        Assert.True(flags.displayAddMoreSupports);
    }
}
