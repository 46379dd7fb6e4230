using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using beamer.common.constants;
using ixsavo.calculation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.design.controller;
using ixtaro.numerics;
using Xunit;

public class DesignControllerTests {
    static value_with_units m(double x) => value_with_units.fromDouble(x, LengthUnits.Meter.key);

    /// A started app's design controller on a 10 m simply supported beam under a 5 kN force (P) at 4 m; the results it hands on are kept.
    static (BeamDesignViewController controller, List<beam_analysis_multi_case_results> results) open() {
        HomeToolbarTests.start(); // the app as started, with no other screen about
        var controller = new BeamDesignViewController { relayoutScrollView = () => { } };
        var results = new List<beam_analysis_multi_case_results>();
        // Subscribed before resume, so the results of the first calculation are caught too.
        controller.onFullResults += results.Add;
        controller.resume("beam-analysis", new BeamAnalysisFile {
            version = BeamAnalysisFile.currentVersion, designMethod = "LRFD", beamLength = m(10),
            material = new material_model { elasticModulus = value_with_units.fromDouble(200e9, PressureUnits.Pa.key) },
            crossSection = new geometry_model { momentOfInertia = value_with_units.fromDouble(1e-4, InertiaUnits.Meter.key), area = value_with_units.fromDouble(0.01, AreaUnits.Meter.key) },
            supports = new HashSet<ConstraintModel> { new() { id = "A", type = BCs.HINGE, position = m(0) }, new() { id = "B", type = BCs.PUSH_PULL_SUPPORT, position = m(10) } },
            pointLoads = new HashSet<LoadModel> { new() { id = "P", type = LoadType.Force, position = m(4), magnitude = value_with_units.fromDouble(-5, ForceUnits.KiloNewton.key) } },
        });
        return (controller, results);
    }

    /// The largest moment of the results the controller handed on after the given count, once they come (the calculation is throttled).
    static double nextMaxMoment(List<beam_analysis_multi_case_results> results, int after) {
        // Waits until a result beyond the first `after` has come, for at most 400 rounds of 10 ms
        // (about 4 s). Past that, the older last result is read and the assertion fails instead of
        // hanging.
        for (var i = 0; i < 400 && results.Count <= after; i++) { MainLoop.run(); System.Threading.Thread.Sleep(10); }
        var moments = results.Last().full.plots.Moments;
        // The largest absolute value over the plotted points, whichever sign the moment has.
        return Enumerable.Range(0, moments.Count).Max(i => Math.Abs(moments[i].value));
    }

    [Fact]
    public void an_edit_on_the_canvas_is_recalculated_and_undo_brings_back_the_design_before_it() {
        var (controller, results) = open();
        // P·a·b/L = 5000 N · 4 m · 6 m / 10 m = 12000 N·m under the load.
        Assert.Equal(5e3 * 4 * 6 / 10, nextMaxMoment(results, 0), 6);

        controller.beamInteractionController.deleteLoad("P");
        // Passing the current count waits for a result that comes after the edit.
        Assert.Equal(0, nextMaxMoment(results, results.Count), 6);
        Assert.Empty(((BeamAnalysisFile)controller.model.design).pointLoads);

        controller.editUndo();
        Assert.Equal("P", Assert.Single(((BeamAnalysisFile)controller.model.design).pointLoads).id);
        Assert.Contains(controller.beamInteractionController.view.loadControllers, l => l.Model.id == "P");
        // The restored load gives back the 12000 N·m of the first design.
        Assert.Equal(12e3, nextMaxMoment(results, results.Count), 6);

        controller.editRedo();
        Assert.Empty(((BeamAnalysisFile)controller.model.design).pointLoads);
    }

    [Fact]
    public void an_edit_of_the_design_through_the_controller_goes_into_the_history_and_reaches_the_diagrams() {
        var (controller, results) = open();
        // The first result is awaited before subscribing, so the update held below comes after the
        // edit.
        nextMaxMoment(results, 0);
        ixsavo.view.min.plot.diagrams_update? update = null;
        controller.onDiagramsUpdate += u => update = u;

        // Support B stays at 10 m, so the 2 m added is an unloaded overhang. The largest moment
        // stays 5000 · 4 · 6 / 10 = 12000 N·m.
        controller.confirmCommitEditCommands("Edit Length", () => ((BeamAnalysisFile)controller.model.design).beamLength = m(12));
        Assert.Equal(12e3, nextMaxMoment(results, results.Count), 6);
        Assert.Equal(12, update.Value.beamLength.value);
        Assert.Equal(results.Last().full.plots.Moments, update.Value.results.plots.Moments);

        controller.editUndo();
        Assert.Equal(10, ((BeamAnalysisFile)controller.model.design).beamLength.Value.value);
    }

    [Fact]
    public void a_moment_of_inertia_sent_by_another_app_becomes_the_open_beams_and_halves_its_deflection() {
        var (controller, results) = open();
        nextMaxMoment(results, 0);
        double maxDeflection() => Enumerable.Range(0, results.Last().full.plots.Deltas.Count).Max(i => Math.Abs(results.Last().full.plots.Deltas[i].value));
        var before = maxDeflection();

        jalrofen.services.AppLaunchedService.Instance.handleCrossAppLink(controller, new Uri("ixsavo://beam?user-moment-of-inertia=2e-4"));
        nextMaxMoment(results, results.Count);

        Assert.Equal(2e-4, ((BeamAnalysisFile)controller.model.design).crossSection.momentOfInertia.value);
        Assert.Equal(before / 2, maxDeflection(), 12);
    }

    /// The unbraced length written on a cantilever gives K = 2.1 (fixed and free ends); a K entered by hand is kept after.
    [Fact]
    public void the_unbraced_length_solves_k_from_the_beams_ends_unless_k_was_entered() {
        var (controller, results) = open();
        // One fixed support at 0 turns the beam into a cantilever before any unbraced length is
        // written.
        controller.confirmCommitEditCommands("Cantilever", () => ((BeamAnalysisFile)controller.model.design).supports = new HashSet<ConstraintModel> { new() { id = "A", type = BCs.STICK_INTO_BEAM, position = m(0) } });
        ixsavo.view.design.controller.edit.Limits.setUnbracedLengthValueWrite(null, controller, m(3));
        Assert.Equal(2.1m, ((BeamAnalysisFile)controller.model.design).limits.kx);

        // A K written by hand. The next length solves only the K that was not entered.
        ixsavo.view.design.controller.edit.Limits.setKx(null, controller, value_with_units.fromDouble(1.5, default));
        ixsavo.view.design.controller.edit.Limits.setUnbracedLengthValueWrite(null, controller, m(4));
        var limits = ((BeamAnalysisFile)controller.model.design).limits;
        // kx keeps the hand-written 1.5, while ky is still solved as 2.1.
        Assert.Equal((1.5m, 2.1m), (limits.kx.Value, limits.ky.Value));
        Assert.Equal(4, limits.unbracedLength.Value.value);
    }

    /// A library shape picked turned a quarter: the design takes its area, its minor-axis inertia and its designation, turned.
    [Fact]
    public void a_library_shape_picked_for_the_design_writes_its_geometry_and_reference() {
        var (controller, results) = open();
        var services = new beamer.db.DataServices();
        services.wireUp();
        var search = new beamer.db.SectionSearchService { dataServices = services };
        // Loads the section records bundled with the app, so the search finds the shape by its
        // designation.
        search.loadSync(new[] { NSBundle.MainBundle.PathForResource("SectionRecords", "csv") });
        var shape = Assert.Single(search.search("W14X22"));

        controller.editController.handleShapeSelectedFromLibrary(shape, 90);

        var section = ((BeamAnalysisFile)controller.model.design).crossSection;
        // Turned 90°, the shape's minor-axis Iy becomes the section's inertia.
        Assert.Equal((shape.Area, shape.Iy), (section.area, section.momentOfInertia));
        Assert.Equal(("W14X22", 90.0), (section.reference.Value.designationId, section.reference.Value.rotation));
        controller.editUndo();
        // The opened design had no library reference, so undo takes it away again.
        Assert.Null(((BeamAnalysisFile)controller.model.design).crossSection.reference);
    }

    /// A steel grade picked in the material library: the design's material takes its standard modulus and its strengths (psi).
    [Fact]
    public void a_library_material_picked_for_the_design_writes_its_modulus_and_strengths() {
        var (controller, results) = open();
        var a992 = beamer.material.data.USSteels.baseList[0];

        controller.editController.editSetMaterial(a992);

        var material = ((BeamAnalysisFile)controller.model.design).material;
        // A modulus of 29e6 psi, 50000 psi yield and 65000 psi tensile strength, from the first
        // grade in the list.
        Assert.Equal((29e6, 50000.0, 65000.0), (material.elasticModulus.value, material.yieldStrength.Value.value, material.minimumTensileStrength.Value.value));
        Assert.Equal(PressureUnits.Psi.key, material.elasticModulus.units);
        Assert.Equal(7850, material.weightDensity.value);
    }
}
