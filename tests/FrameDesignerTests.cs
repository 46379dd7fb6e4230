using System;
using System.IO;
using System.Linq;
using System.Reflection;
using CoreGraphics;
using Foundation;
using frame.model.file;
using frame.service.api;
using frame.view.editor.view;
using ixtaro.frame.solver;
using ixtaro.numerics;
using ixsavo.model.design;
using jalrofen.app;
using jalrofen.apps.persistence;
using jalrofen.view;
using UIKit;
using Xunit;

public class FrameDesignerTests : IDisposable {
    readonly string collection = "tests-" + Guid.NewGuid().ToString("N");

    public FrameDesignerTests() => AppStart.ensureStarted();
    public void Dispose() {
        if (Directory.Exists(RevisionStore.fsPath(collection))) Directory.Delete(RevisionStore.fsPath(collection), true);
    }

    static vector_with_units at(double x, double y) => new() {
        x = value_with_units.fromDouble(x, LengthUnits.Meter.key), y = value_with_units.fromDouble(y, LengthUnits.Meter.key)
    };

    /// Stores the frame and opens the frame designer on it, as the home screen does.
    FrameEditor open(frame_node[] nodes, frame_connection[] connections) {
        var id = Guid.NewGuid().ToString("N");
        PersistenceService.Current().storeObject(null, collection, new FrameDesignFile {
            id = id, revision = "r1", version = FrameDesignFile.currentVersion, title = "Frame",
            nodes = nodes, connections = connections, format = new ixsavo.model.design.report_formatting()
        }, false, true);
        Platform.Current.UIFramework.pushp<FrameDesignViewActivity>(new user_context(), new edit_frame_design_context { collection = collection, frameDesignId = id }, default);
        MainLoop.run();
        var navigation = (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
        var screen = ((FrameDesignViewActivity)((NativeIosController)navigation.TopViewController).portableController).view;
        return screen.children.OfType<FrameEditor>().Single();
    }

    static void drag(FrameEditor editor, (double x, double y) from, (double x, double y) to) {
        var native = (NativeIosView)editor.nativeView;
        NSSet touch(double x, double y, double px, double py) => new NSSet(new UITouch(native, new CGPoint(x, y), new CGPoint(px, py)));
        native.TouchesBegan(touch(from.x, from.y, from.x, from.y), new UIEvent());
        native.TouchesMoved(touch((from.x + to.x) / 2, (from.y + to.y) / 2, from.x, from.y), new UIEvent());
        native.TouchesMoved(touch(to.x, to.y, (from.x + to.x) / 2, (from.y + to.y) / 2), new UIEvent());
        native.TouchesEnded(touch(to.x, to.y, to.x, to.y), new UIEvent());
        MainLoop.run();
    }

    static (double x, double y) onScreen(FrameEditor editor, double x, double y) {
        var p = new jalrofen.drawing.point(x, y).transformedBy(editor.controller.worldToScreenFor(editor.Bounds));
        return (p.x, p.y);
    }

    static void click(FrameEditor editor, string button) {
        var b = (PortableButton)typeof(FrameEditor).GetField(button, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
        b.onClick(b);
        MainLoop.run();
    }

    [Fact]
    public void drawing_a_beam_between_two_touches_adds_its_two_nodes_and_the_beam() {
        var editor = open([], []);

        drag(editor, onScreen(editor, 0, 0), onScreen(editor, 4, 0));

        var model = editor.controller.model;
        Assert.Equal(new[] { (0.0, 0.0), (4.0, 0.0) }, model.frame.nodes.Select(n => (n.position.x.value, n.position.y.value)));
        var beam = Assert.Single(model.connections);
        Assert.Equal((model.frame.nodes[0].id, model.frame.nodes[1].id), (beam.start, beam.end));
        Assert.Single(model.beams);
    }

    [Fact]
    public void a_beam_drawn_from_a_node_starts_there_and_undo_takes_it_away() {
        var editor = open([new frame_node { id = "0", position = at(0, 0) }, new frame_node { id = "1", position = at(4, 0) }],
            [new frame_connection { id = "c0", start = "0", end = "1" }]);

        drag(editor, onScreen(editor, 4, 0), onScreen(editor, 4, 3));
        Assert.Equal(new[] { ("0", "1"), ("1", "2") }, editor.controller.model.connections.Select(c => (c.start, c.end)));

        editor.controller.editUndo();
        Assert.Equal(["c0"], editor.controller.model.connections.Select(c => c.id));
        Assert.Equal(2, editor.controller.model.frame.nodes.Length);
        editor.controller.editRedo();
        Assert.Equal(2, editor.controller.model.connections.Length);
    }

    [Fact]
    public void a_tapped_node_takes_a_hinge_on_its_beam_end_and_a_constraint_from_the_buttons() {
        var editor = open([new frame_node { id = "0", position = at(0, 0) }, new frame_node { id = "1", position = at(4, 0) }],
            [new frame_connection { id = "c0", start = "0", end = "1" }]);
        var node = onScreen(editor, 4, 0);

        drag(editor, node, node);
        click(editor, "hingeButton");
        click(editor, "constraintY");

        var model = editor.controller.model;
        Assert.Equal((false, true), (model.connections[0].start_hinged, model.connections[0].end_hinged));
        Assert.Equal((0.0, 1.0), (model.nodeDict["1"].constrainX, model.nodeDict["1"].constrainY));
    }

    [Fact]
    public void moving_a_node_onto_another_merges_them_and_drops_the_beam_between() {
        var editor = open([new frame_node { id = "0", position = at(0, 0) }, new frame_node { id = "1", position = at(4, 0) }, new frame_node { id = "2", position = at(4, 3) }],
            [new frame_connection { id = "c0", start = "0", end = "1" }, new frame_connection { id = "c1", start = "1", end = "2" }]);
        click(editor, "moveButton");

        drag(editor, onScreen(editor, 4, 3), onScreen(editor, 4, 0));

        var model = editor.controller.model;
        Assert.Equal(["0", "1"], model.frame.nodes.Select(n => n.id));
        Assert.Equal(["c0"], model.connections.Select(c => c.id));
    }

    [Fact]
    public void a_tapped_beam_shows_its_beam_design_in_the_side_panel_whose_edits_replace_the_members_beam() {
        var editor = open([new frame_node { id = "0", position = at(0, 0) }, new frame_node { id = "1", position = at(4, 0) }],
            [new frame_connection { id = "c0", start = "0", end = "1" }]);
        var middle = onScreen(editor, 2, 0);

        drag(editor, middle, middle);

        var panel = ((FrameDesignView)editor.Parent).children.OfType<FrameToolPanel>().Single().beamDesignViewPanel;
        Assert.Single(editor.controller.model.selectedBeams);
        Assert.False(panel.hidden);
        var controller = panel.designController;
        Assert.Same(editor.controller.model.getBeam("c0"), controller.model.design);

        ((BeamAnalysisFile)controller.model.design).title = "Rafter";
        controller.undoHistoryController.update();
        MainLoop.run();
        Assert.Equal("Rafter", ((BeamAnalysisFile)editor.controller.model.getBeam("c0")).title);
    }

    [Fact]
    public void the_members_beam_screen_opens_on_the_selected_beam_and_its_edits_replace_the_members_beam() {
        var editor = open([new frame_node { id = "0", position = at(0, 0) }, new frame_node { id = "1", position = at(4, 0) }],
            [new frame_connection { id = "c0", start = "0", end = "1" }]);
        var middle = onScreen(editor, 2, 0);
        drag(editor, middle, middle);

        editor.controller.interaction.startBeamEditActivity();
        MainLoop.run();

        var navigation = (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
        var screen = Assert.IsType<FrameBeamDesignViewActivity>(((NativeIosController)navigation.TopViewController).portableController);
        var controller = screen.view.designController;
        Assert.Same(editor.controller.model.getBeam("c0"), controller.model.design);

        ((BeamAnalysisFile)controller.model.design).title = "Purlin";
        controller.undoHistoryController.update();
        MainLoop.run();
        Assert.Equal("Purlin", ((BeamAnalysisFile)editor.controller.model.getBeam("c0")).title);
    }

    /// A portal frame, fixed at its feet, pushed sideways at its top: the editor shows the solver's reactions.
    [Fact]
    public void the_analysis_of_a_portal_frame_gives_the_solvers_reactions_in_the_editor_results() {
        var editor = open([
                new frame_node { id = "0", position = at(0, 0), constrainX = 1, constrainY = 1, constrainRotationZ = 1 },
                new frame_node { id = "1", position = at(0, 3), forceX = 10e3 },
                new frame_node { id = "2", position = at(4, 3) },
                new frame_node { id = "3", position = at(4, 0), constrainX = 1, constrainY = 1, constrainRotationZ = 1 }],
            [new frame_connection { id = "c0", start = "0", end = "1" }, new frame_connection { id = "c1", start = "1", end = "2" },
             new frame_connection { id = "c2", start = "2", end = "3" }]);

        var expected = solver.solve(FrameInputTransformer.toFrameInput(editor.controller.model)).Value;
        var results = editor.controller.results.Value;

        Assert.Equal(expected.nodes.Select(n => (n.fx.value, n.fy.value, n.mz.value)),
            results.nodes.Select(n => (n.reactions.f1?.value ?? 0, n.reactions.f2?.value ?? 0, n.reactions.f3?.value ?? 0)));
        Assert.Equal(-10e3, results.nodes[0].reactions.f1.Value.value + results.nodes[3].reactions.f1.Value.value, 6);
        Assert.Null(results.nodes[1].reactions.f1);
    }
}
