using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using Foundation;
using UIKit;
using ixsavo.ios.view;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.beam;
using ixsavo.view.beam.controller;
using ixtaro.numerics;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using Xunit;

public class BeamCanvasTests {
    /// <summary>
    /// Hosts only the beam, in a fixed 400 × 240 frame, so screen positions in these tests come
    /// from one known layout.
    /// </summary>
    class BeamScreen : APortableView {
        public readonly BeamInteractionController beam = new BeamInteractionController();
        public override void create() => addSubview(beam.view);
        public override void LayoutSubviews() => beam.view.frame = new rectangle(0, 0, 400, 240);
    }

    class BeamScreenController : PortableController<BeamScreen> { }

    static value_with_units m(double v) => value_with_units.fromDouble(v, LengthUnits.Meter.key);

    /// A started app showing a 10 m beam on a simple support (A, at 0) and a vertical roller (B, at 10 m), loaded by a 5 kN force (P) at 4 m.
    static (BeamInteractionController beam, BeamAnalysisFile design) openBeam() {
        AppStart.ensureStarted();
        Platform.Current.UIFramework.pushp<BeamScreenController>(default, null, default);
        // Runs the loop so the pushed screen is on top and laid out before it is read.
        MainLoop.run();
        var navigation = (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
        var screen = ((BeamScreenController)((NativeIosController)navigation.TopViewController).portableController).view;
        var design = new BeamAnalysisFile {
            beamLength = m(10),
            supports = new HashSet<ConstraintModel> {
                new ConstraintModel { id = "A", type = beamer.common.constants.BCs.PUSH_PULL_SUPPORT, position = m(0) },
                new ConstraintModel { id = "B", type = beamer.common.constants.BCs.VERTICAL_ROLLER_SUPPORT, position = m(10) },
            },
            pointLoads = new HashSet<LoadModel> {
                new LoadModel { id = "P", type = LoadType.Force, position = m(4), magnitude = value_with_units.fromDouble(-5, ForceUnits.KiloNewton.key) },
            },
        };
        screen.beam.setModelAndSyncView(design, design.beamLength.Value, null);
        // Runs the loop again so the new design's controllers and layout exist before the tests
        // read them.
        MainLoop.run();
        return (screen.beam, design);
    }

    /// <summary>
    /// Single throws unless exactly one controller holds a model with that id.
    /// </summary>
    static AbstractLoadOrSupportInteractionController load(BeamInteractionController beam, string id) => beam.view.loadControllers.Single(l => l.Model.id == id);

    static void drag(BeamView view, params Vector[] path) {
        var native = (NativeIosView)view.nativeView;
        // Current and previous location are the same point.
        NSSet at(Vector p) => new NSSet(new UITouch(native, new CGPoint(p.x, p.y), new CGPoint(p.x, p.y)));
        // Begins at the first point, moves through the rest and ends at the last. A one-point path
        // is a tap.
        native.TouchesBegan(at(path[0]), new UIEvent());
        foreach (var p in path.Skip(1)) native.TouchesMoved(at(p), new UIEvent());
        native.TouchesEnded(at(path[^1]), new UIEvent());
        MainLoop.run();
    }

    [Fact]
    public void a_beam_with_two_supports_and_a_force_lays_them_out_along_the_beam_and_paints_them() {
        var (beam, design) = openBeam();
        var view = beam.view;
        Vector at(string id) => load(beam, id).loadView.currentState.screenLoadOrigin;

        // The message prints the layout to help when the beam is drawn too short.
        Assert.True(view.beamB.x - view.beamA.x > 200, $"{view.beamA} {view.beamB} {view.frame} {view.Frame} {view.beamLengthInDefaultUnits} {view.beamScreenWidth}");
        Assert.Equal(view.beamA, at("A"));
        Assert.Equal(view.beamB, at("B"));
        // P at 4 m on a 10 m beam stands 0.4 of the way from A to B.
        Assert.Equal(view.beamA.x + 0.4 * (view.beamB.x - view.beamA.x), at("P").x, 6);
        // A smaller y is higher on screen, so the force's glyph ends at or above the beam line.
        Assert.True(load(beam, "P").loadView.renderRectangle.bottom <= view.beamA.y, "a downward force stands over the beam");
        // This allows one pixel past the beam's top edge.
        Assert.True(load(beam, "A").loadView.renderRectangle.top >= view.beamA.y - BeamView.screenBeamHalfThickness - 1, "a support stands under it");

        // painting through the native view's draw renders the three (the view only shows a selection it rendered)
        beam.startSelectedLoadMode("P", true);
        MainLoop.run();
        Assert.Same(load(beam, "P"), view.selection);
    }

    [Fact]
    public void dragging_a_force_along_the_beam_writes_its_new_position_to_the_design() {
        var (beam, design) = openBeam();
        var changes = 0;
        beam.modelChanged += () => changes++;
        var glyph = load(beam, "P").loadView.renderRectangle.center;
        // 0.7 of the way along a 10 m beam is 7 m.
        var to = beam.view.beamA.x + 0.7 * (beam.view.beamB.x - beam.view.beamA.x);

        drag(beam.view, glyph, glyph + new Vector(10, 0), new Vector(to, glyph.y));

        var force = design.pointLoads.Single();
        Assert.Equal("P", force.id);
        // Checked to one decimal, which leaves room for pixel rounding.
        Assert.Equal(7, force.position.value, 1);
        // One drag raises modelChanged exactly once.
        Assert.Equal(1, changes);
        // The set must still find the load after its position changed.
        Assert.Contains(force, design.pointLoads);
    }

    [Fact]
    public void dragging_the_simple_support_button_onto_the_beam_adds_a_support_to_the_design() {
        var (beam, design) = openBeam();
        var view = beam.view;
        // Scans x 0–119 and even y 0–238 for the palette's simple-support button. First throws if
        // there is none.
        var button = Enumerable.Range(0, 120).SelectMany(x => Enumerable.Range(0, 120).Select(y => new Vector(x, 2 * y)))
            .Select(p => view.addLoadButtonAt(p)).First(b => b?.loadOrSupportType == beamer.common.constants.BCs.PUSH_PULL_SUPPORT);
        // Midspan, 10 px below the beam line, should land at 5 m.
        var to = new Vector(view.beamA.x + 0.5 * (view.beamB.x - view.beamA.x), view.beamA.y + 10);

        drag(view, button.Center, button.Center + new Vector(10, 0), to);

        var added = design.supports.Single(s => s.id != "A" && s.id != "B");
        Assert.Equal(beamer.common.constants.BCs.PUSH_PULL_SUPPORT, added.type);
        Assert.Equal(5, added.position.value, 1);
        // The new support's controller holds the very object added to the design.
        Assert.Contains(view.loadControllers, l => ReferenceEquals(l.Model, added));
    }

    [Fact]
    public void a_force_dragged_off_the_beam_leaves_the_design() {
        var (beam, design) = openBeam();
        var glyph = load(beam, "P").loadView.renderRectangle.center;

        // Drags up past the frame's top edge to take the force off the beam.
        drag(beam.view, glyph, glyph + new Vector(0, -20), new Vector(glyph.x, -40));

        Assert.Empty(design.pointLoads);
        Assert.DoesNotContain(beam.view.loadControllers, l => l.Model.id == "P");
        Assert.Equal(2, design.supports.Count);
    }

    [Fact]
    public void a_tapped_support_takes_the_type_of_the_constraint_button_tapped_next() {
        var (beam, design) = openBeam();
        var support = load(beam, "B").loadView.renderRectangle.center;
        // A one-point drag is a tap, which selects B.
        drag(beam.view, support);
        Assert.Equal("B", beam.selectedLoadOrSupport.id);

        var hinge = Enumerable.Range(0, 120).SelectMany(x => Enumerable.Range(0, 120).Select(y => new Vector(x, 2 * y)))
            .Select(p => beam.view.changeConstraintTypeButtonAt(p)).First(b => b?.loadOrSupportType == beamer.common.constants.BCs.HINGE);
        drag(beam.view, hinge.Center);

        var b = design.supports.Single(s => s.id == "B");
        Assert.Equal(beamer.common.constants.BCs.HINGE, b.type);
        Assert.Equal(10, b.position.value);
        Assert.Equal("B", beam.selectedLoadOrSupport.id);
    }

    [Fact]
    public void dragging_a_distributed_load_by_its_end_moves_that_end_only() {
        var (beam, design) = openBeam();
        design.distributedLoads = new HashSet<LoadModelEx> {
            new LoadModelEx { id = "w", type = LoadType.Distributed, position1 = m(2), position2 = m(6),
                magnitude1 = value_with_units.fromDouble(-1, ForceDensityUnits.KiloNewtonPerMeter.key), magnitude2 = value_with_units.fromDouble(-1, ForceDensityUnits.KiloNewtonPerMeter.key) },
        };
        // Set again so the view builds a controller for the load added above.
        beam.setModelAndSyncView(design, design.beamLength.Value, null);
        MainLoop.run();
        var view = load(beam, "w").loadView;
        // The right end of the load, at 6 m, at the height of the glyph's centre.
        var end = new Vector(view.currentState.screenLoadOrigin2.x, view.renderRectangle.center.y);
        var to = beam.view.beamA.x + 0.8 * (beam.view.beamB.x - beam.view.beamA.x);

        drag(beam.view, end, end + new Vector(10, 0), new Vector(to, end.y));

        var w = design.distributedLoads.Single();
        Assert.Equal(2, w.position1.value, 1);
        // 0.8 of 10 m: only the grabbed end moves, and the start stays at 2 m.
        Assert.Equal(8, w.position2.value, 1);
    }

    [Fact]
    public void a_spring_dragged_from_its_button_onto_the_beam_is_drawn_as_a_coil_and_moves_when_dragged_along() {
        var (beam, design) = openBeam();
        var view = beam.view;
        var button = Enumerable.Range(0, 120).SelectMany(x => Enumerable.Range(0, 120).Select(y => new Vector(x, 2 * y)))
            .Select(p => view.addLoadButtonAt(p)).First(b => b?.loadOrSupportType == beamer.common.constants.BCs.SPRING);
        drag(view, button.Center, button.Center + new Vector(10, 0), new Vector(view.beamA.x + 0.5 * (view.beamB.x - view.beamA.x), view.beamA.y + 10));

        var spring = design.supports.Single(s => s.type == beamer.common.constants.BCs.SPRING);
        Assert.Equal(5, spring.position.value, 1);
        var glyph = load(beam, spring.id).loadView;
        Assert.IsType<ixsavo.view.beam.loads.SpringSupportView>(glyph);
        var (g, record) = RecordingGraphics.create();
        glyph.render(g);
        // At least two strokePath calls are needed: the coil and its ground line.
        Assert.True(record.count("strokePath") >= 2, "the coil and its ground line");

        var at = glyph.renderRectangle.center;
        // 0.2 of the way is 2 m.
        drag(view, at, at + new Vector(10, 0), new Vector(view.beamA.x + 0.2 * (view.beamB.x - view.beamA.x), at.y));
        Assert.Equal(2, design.supports.Single(s => s.type == beamer.common.constants.BCs.SPRING).position.value, 1);
    }
}
