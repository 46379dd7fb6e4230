using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using CoreGraphics;
using Foundation;
using frame.model.file;
using frame.service.api;
using frame.view.editor.view;
using ixtaro.frame.solver;
using ixtaro.numerics;
using ixsavo.model.design;
using ixsavo.view.beam;
using jalrofen.app;
using jalrofen.apps.persistence;
using jalrofen.view;
using UIKit;
using Xunit;

/// The frame designer on the iPad screen, touched through the screen as a user would (tests/Finger.cs).
public class FrameDesignerTests : IDisposable {
    static ixsavo.common.dao.design_dao frames => user_context.daos["frame-design"];
    /// <summary>
    /// Ids of the frames this test made. Dispose deletes each one together with its beam revisions
    /// under frame-beam/&lt;id&gt;.
    /// </summary>
    readonly List<string> opened = new();
    static UINavigationController navigation => (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;

    public FrameDesignerTests() => AppStart.ensureStarted();
    public void Dispose() {
        foreach (var id in opened) {
            frames.delete_by_id(id);
            if (Directory.Exists(RevisionStore.fsPath("frame-beam/" + id))) Directory.Delete(RevisionStore.fsPath("frame-beam/" + id), true);
        }
    }

    static vector_with_units at(double x, double y) => new() {
        x = value_with_units.fromDouble(x, LengthUnits.Meter.key), y = value_with_units.fromDouble(y, LengthUnits.Meter.key)
    };

    /// A portal frame 4 m wide and 3 m high, its feet at nodes 0 and 3, with no supports.
    static frame_node[] portalNodes => [new frame_node { id = "0", position = at(0, 0) }, new frame_node { id = "1", position = at(0, 3) },
        new frame_node { id = "2", position = at(4, 3) }, new frame_node { id = "3", position = at(4, 0) }];
    static frame_connection[] portalMembers => [new frame_connection { id = "c0", start = "0", end = "1" },
        new frame_connection { id = "c1", start = "1", end = "2" }, new frame_connection { id = "c2", start = "2", end = "3" }];

    /// Opens the frame designer from the home screen: on a new frame from the Custom 2D Frame card, or on the frame stored
    /// with the nodes and members given; its card selected, then Edit.
    FrameEditor open(frame_node[] nodes = null, frame_connection[] connections = null) {
        // A snapshot of the stored ids, so that the frame the test creates or stores can be picked
        // out afterwards.
        var before = frames.all(null).Select(h => h.info.id).ToHashSet();
        if (nodes != null) frames.store(null, new FrameDesignFile { id = Guid.NewGuid().ToString("N"), revision = "r1", version = FrameDesignFile.currentVersion,
            title = "Frame", updatedOn = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), nodes = nodes, connections = connections, format = new report_formatting() });
        var home = HomeScreenTests.openHome();
        var list = HomeScreenTests.cards(home);
        if (nodes == null) {
            var card = HomeCardListTests.templates<frame.view.home.FrameTemplateCard>(list).Single();
            // Scrolls the list so the template card's centre comes to the list's middle, where it
            // can be tapped.
            Finger.scrollSideways(list.frame.width / 2, Finger.centre(card).Y, Finger.centre(card).X - list.frame.width / 2);
            Finger.tap(card);
        }
        // Single throws unless exactly one new frame appeared. Open is called once per test, so
        // opened[0] is this frame.
        opened.Add(frames.all(null).Select(h => h.info.id).Single(id => !before.Contains(id)));
        Finger.tap(HomeScreenTests.reach(list, "frame-design", opened[0]));
        Finger.tap(home.children.OfType<ixsavo.view.home.HomeTopRightToolbar>().Single().editButton);
        // Edit pushes the frame design screen, which is then the navigation's top controller.
        var screen = ((FrameDesignViewActivity)((NativeIosController)navigation.TopViewController).portableController).view;
        return screen.children.OfType<FrameEditor>().Single();
    }

    /// Where a point of the frame (in metres) is on the screen.
    static (double x, double y) onScreen(FrameEditor editor, double x, double y) {
        // The world-to-screen transform gives the point in the editor's own coordinates, and the
        // conversion moves it into the window's.
        var p = new jalrofen.drawing.point(x, y).transformedBy(editor.controller.worldToScreenFor(editor.Bounds));
        var q = ((UIView)editor.nativeView).ConvertPointToView(new CGPoint(p.x, p.y), null);
        return (q.X, q.Y);
    }

    static void drag(FrameEditor editor, (double x, double y) from, (double x, double y) to) {
        var (a, b) = (onScreen(editor, from.x, from.y), onScreen(editor, to.x, to.y));
        Finger.drag(a.x, a.y, b.x, b.y);
    }

    static void tap(FrameEditor editor, double x, double y) => drag(editor, (x, y), (x, y));

    /// <summary>
    /// The editor's buttons are private fields read by reflection, so the name given must be the
    /// field's name.
    /// </summary>
    static void tap(FrameEditor editor, string button) =>
        Finger.tap((IPortableView)typeof(FrameEditor).GetField(button, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor));

    static void tapToolbar(FrameEditor editor, string caption) =>
        Finger.tap(((FrameDesignView)editor.Parent).children.OfType<FrameDesignViewTopToolbar>().Single().children.OfType<PortableButton>().Single(b => b.text == caption));

    /// A user's pause: what the editor hands on after a short delay (the side panel's member, the frame's analysis) has come.
    static void pause() {
        // Sleeps past the editor's delayed handoff, then runs the main loop so the handoff is
        // delivered.
        Thread.Sleep(600);
        MainLoop.run();
    }

    /// <summary>
    /// Walks the native tree depth-first, parent before children, collecting the portable view each
    /// NativeIosView wraps.
    /// </summary>
    static IEnumerable<IPortableView> views(UIView native) =>
        (native is NativeIosView view && typeof(NativeIosView).GetField("portableViewVariable", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view) is IPortableView p ? [p] : Array.Empty<IPortableView>())
        .Concat(native.Subviews.SelectMany(views));

    /// Scrolls the beam canvas within the view into sight and drags its force button onto the beam, at the share of its length given.
    static void addForce(IPortableView within, double share) {
        var beam = views((UIView)within.nativeView).OfType<BeamView>().Single();
        // Scrolls so that the beam's centre comes to y 700 on the screen.
        Finger.scroll(Finger.centre(beam).X, 700, Finger.centre(beam).Y - 700);
        // Searches a grid of beam-local points, x 0 to 149 and y 0 to 298 in steps of 2, for the
        // first one that lies on the point-force button. Elsewhere addLoadButtonAt gives null or
        // another load or support.
        var force = Enumerable.Range(0, 150).SelectMany(x => Enumerable.Range(0, 150).Select(y => beam.addLoadButtonAt(new(x, 2 * y))))
            .First(b => b?.loadOrSupportType == beamer.common.constants.BCs.POINT_FORCE);
        var origin = ((UIView)beam.nativeView).ConvertPointToView(CGPoint.Empty, null);
        // The drop point lies the given share along the beam from A to B, 10 pt above A's height.
        Finger.drag(origin.X + force.Center.x, origin.Y + force.Center.y, origin.X + beam.beamA.x + share * (beam.beamB.x - beam.beamA.x), origin.Y + beam.beamA.y - 10);
    }

    /// The texts the editor draws.
    static string[] shown(FrameEditor editor) {
        // Reads the texts from a recorded paint rather than from the screen.
        var (g, record) = RecordingGraphics.create();
        editor.paint(g);
        return record.texts.ToArray();
    }

    [Fact]
    public void a_portal_frame_is_drawn_a_node_moved_and_a_member_deleted_with_the_editors_buttons() {
        var editor = open();

        // Each drag from an empty point draws a member. The fourth drag adds a member out to (7,
        // 19), which is removed later.
        drag(editor, (1, 16), (1, 19));
        drag(editor, (1, 19), (5, 19));
        drag(editor, (5, 19), (5, 16));
        drag(editor, (5, 19), (7, 19));
        tap(editor, "moveButton");
        // In move mode, dragging node 3 takes it from (5, 16) to (5, 15).
        drag(editor, (5, 16), (5, 15));
        tap(editor, "drawButton");
        // (6, 19) is the midpoint of the extra member. Deleting that member also takes away its
        // free node at (7, 19).
        tap(editor, 6, 19);
        tap(editor, "deleteButton");

        var model = editor.controller.model;
        Assert.Equal(new[] { (1.0, 16.0), (1, 19), (5, 19), (5, 15) }, model.frame.nodes.Select(n => (n.position.x.value, n.position.y.value)));
        Assert.Equal(new[] { ("0", "1"), ("1", "2"), ("2", "3") }, model.connections.Select(c => (c.start, c.end)));
        // There is one beam per member.
        Assert.Equal(3, model.beams.Length);
    }

    [Fact]
    public void a_beam_drawn_from_a_node_starts_there_the_toolbars_undo_takes_it_away_redo_brings_it_back_and_save_keeps_it() {
        var editor = open([new frame_node { id = "0", position = at(0, 0) }, new frame_node { id = "1", position = at(4, 0) }],
            [new frame_connection { id = "c0", start = "0", end = "1" }]);

        // Dragging from node 1 starts the member at that node and adds node "2" at (4, 3).
        drag(editor, (4, 0), (4, 3));
        Assert.Equal(new[] { ("0", "1"), ("1", "2") }, editor.controller.model.connections.Select(c => (c.start, c.end)));

        tapToolbar(editor, "Undo");
        // Undo removes both the member and the node it added.
        Assert.Equal(["c0"], editor.controller.model.connections.Select(c => c.id));
        Assert.Equal(2, editor.controller.model.frame.nodes.Length);
        tapToolbar(editor, "Redo");
        tapToolbar(editor, "Save");

        // Reads the frame back from storage, so the assertion checks what Save wrote after Redo.
        var stored = PersistenceService.Current().loadObject<FrameDesignFile>(null, "frame-design", editor.controller.frameDesignId, null);
        Assert.Equal(2, stored.connections.Length);
    }

    [Fact]
    public void a_tapped_node_takes_a_hinge_on_its_beam_end_and_a_constraint_from_the_buttons() {
        var editor = open([new frame_node { id = "0", position = at(0, 0) }, new frame_node { id = "1", position = at(4, 0) }],
            [new frame_connection { id = "c0", start = "0", end = "1" }]);

        tap(editor, 4, 0);
        // Node 1 is the end of c0, so the hinge goes on c0's end_hinged.
        tap(editor, "hingeButton");
        tap(editor, 4, 0);
        tap(editor, "constraintY");

        var model = editor.controller.model;
        Assert.Equal((false, true), (model.connections[0].start_hinged, model.connections[0].end_hinged));
        Assert.Equal((0.0, 1.0), (model.nodeDict["1"].constrainX, model.nodeDict["1"].constrainY));
    }

    [Fact]
    public void with_nothing_selected_the_hinge_tools_paint_a_tapped_beam_end_hinged_and_fixed_again() {
        var editor = open(portalNodes, portalMembers);

        tap(editor, "hingePaintButton");
        // (0.5, 3) lies on c1 near node 1. Only c1's start is hinged, not c0's end at the same
        // node.
        tap(editor, 0.5, 3);
        Assert.Equal((true, false), (editor.controller.model.connectionDict["c1"].start_hinged, editor.controller.model.connectionDict["c0"].end_hinged));
        tap(editor, "fixedPaintButton");
        tap(editor, 0.5, 3);

        Assert.False(editor.controller.model.connectionDict["c1"].start_hinged);
    }

    [Fact]
    public void moving_a_node_onto_another_merges_them_and_drops_the_beam_between() {
        // Node 2 is moved onto node 1. The merge leaves c1 with zero length, and c1 is dropped.
        var editor = open([new frame_node { id = "0", position = at(0, 0) }, new frame_node { id = "1", position = at(4, 0) }, new frame_node { id = "2", position = at(4, 3) }],
            [new frame_connection { id = "c0", start = "0", end = "1" }, new frame_connection { id = "c1", start = "1", end = "2" }]);
        tap(editor, "moveButton");

        drag(editor, (4, 3), (4, 0));

        var model = editor.controller.model;
        Assert.Equal(["0", "1"], model.frame.nodes.Select(n => n.id));
        Assert.Equal(["c0"], model.connections.Select(c => c.id));
    }

    [Fact]
    public void the_editor_starts_at_the_top_toolbars_bottom_and_ends_within_the_screen() {
        var editor = open();

        var screen = (FrameDesignView)editor.Parent;
        Assert.Equal(screen.children.OfType<FrameDesignViewTopToolbar>().Single().frame.bottom, editor.frame.top);
        Assert.InRange(editor.frame.bottom, editor.frame.top, screen.frame.height);
    }

    /// The portal pinned at its left foot, fixed at its right one and hinged at its top left corner; a 1 kN force put on its
    /// 4 m beam 2 m from that corner in the side panel. The left column only carries its axial force, so
    /// Fy0 + Fy3 = 1 kN, Fx0 = Fx3 = 0, and about the right foot Mz3 = 4 m · Fy0 − 2 m · 1 kN.
    [Fact]
    public void a_force_added_in_the_side_panels_beam_design_loads_the_member_and_the_reactions_shown_balance_it() {
        var editor = open(portalNodes, portalMembers);
        tap(editor, 0, 3);
        tap(editor, "hingeButton");
        // Each constraint button acts on the selected node, so the node is tapped before every
        // button. Node 0 ends up pinned and node 3 fixed.
        foreach (var (node, buttons) in new[] { ((0, 0), new[] { "constraintX", "constraintY" }), ((4, 0), new[] { "constraintX", "constraintY", "constraintRot" }) })
            foreach (var button in buttons) {
                tap(editor, node.Item1, node.Item2);
                tap(editor, button);
            }
        // Lets the delayed analysis of the supported frame arrive.
        pause();
        // (2, 3) is the middle of c1. Selecting it and opening the drawer shows c1's beam in the
        // side panel.
        tap(editor, 2, 3);
        tap(editor, "toggleDrawerButton");
        var panel = ((FrameDesignView)editor.Parent).children.OfType<FrameToolPanel>().Single();

        addForce(panel.beamDesignViewPanel, 0.5);
        Finger.tap(views((UIView)panel.nativeView).OfType<PortableButton>().Single(b => b.text == "Done"));
        pause();

        var force = ((BeamAnalysisFile)editor.controller.model.getBeam("c1")).pointLoads.Single();
        // Half of the 4 m beam gives 2 m, and the force is −1 kN, downward.
        Assert.Equal((2.0, -1.0), (Math.Round(force.position.value, 3), force.magnitude.convertTo(ForceUnits.KiloNewton.key).value));
        Assert.True(panel.hidden);
        var reactions = editor.controller.results.Value.nodes;
        var (fy0, fy3, mz3) = (reactions[0].reactions.f2.Value.value, reactions[3].reactions.f2.Value.value, reactions[3].reactions.f3.Value.value);
        Assert.Equal(1000, fy0 + fy3, 6);
        Assert.Equal(4 * fy0 - 2 * 1000, mz3, 6);
        Assert.Equal(0, reactions[0].reactions.f1.Value.value + reactions[3].reactions.f1.Value.value, 6);
        Assert.Contains($"Vy = {fy0:0.0} N", shown(editor));
        Assert.Contains($"Vy = {fy3:0.0} N", shown(editor));
        // The moment is drawn with a clockwise arrow, so its text shows −Mz.
        Assert.Contains($"↻ Mz = {-mz3:0.0} Nm", shown(editor));
    }

    [Fact]
    public void the_toolbars_settings_open_in_the_side_panel_and_its_done_closes_them() {
        var editor = open(portalNodes, portalMembers);
        var panel = ((FrameDesignView)editor.Parent).children.OfType<FrameToolPanel>().Single();

        tapToolbar(editor, "Settings");
        var settings = (ixsavo.view.settings.SettingsView)typeof(FrameToolPanel).GetField("settingsView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
        var units = Finger.centre(settings.units);
        // Walks up from the frontmost view at the units control. Reaching null fails, because the
        // settings view is not showing there.
        for (var shown = Finger.viewAt(units.X, units.Y); shown != settings.nativeView; shown = shown.Superview) Assert.NotNull(shown);
        Finger.tap(views((UIView)panel.nativeView).OfType<PortableButton>().Single(b => b.text == "Done"));

        Assert.True(panel.hidden);
    }

    [Fact]
    public void the_side_panels_expand_button_opens_the_members_beam_screen_whose_edits_replace_the_members_beam() {
        var editor = open(portalNodes, portalMembers);
        tap(editor, 2, 3);
        tap(editor, "toggleDrawerButton");

        Finger.tap((IPortableView)typeof(EmbeddedBeamDesignView).GetField("expandButton", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(((FrameDesignView)editor.Parent).children.OfType<FrameToolPanel>().Single().beamDesignViewPanel));

        var screen = Assert.IsType<FrameBeamDesignViewActivity>(((NativeIosController)navigation.TopViewController).portableController);
        // The beam screen edits the member's own beam object, so its edits reach the frame with
        // nothing copied back.
        Assert.Same(editor.controller.model.getBeam("c1"), screen.view.designController.model.design);
        // 0.75 of the 4 m beam puts the force at 3 m.
        addForce(screen.view, 0.75);
        Assert.Equal(3.0, Math.Round(((BeamAnalysisFile)editor.controller.model.getBeam("c1")).pointLoads.Single().position.value, 3));
    }

    /// A portal frame, fixed at its feet, pushed sideways at its top: the editor shows the solver's reactions.
    [Fact]
    public void the_analysis_of_a_portal_frame_gives_the_solvers_reactions_in_the_editor_results() {
        var editor = open([
                new frame_node { id = "0", position = at(0, 0), constrainX = 1, constrainY = 1, constrainRotationZ = 1 },
                new frame_node { id = "1", position = at(0, 3), forceX = 10e3 },
                new frame_node { id = "2", position = at(4, 3) },
                new frame_node { id = "3", position = at(4, 0), constrainX = 1, constrainY = 1, constrainRotationZ = 1 }],
            portalMembers);

        var expected = solver.solve(FrameInputTransformer.toFrameInput(editor.controller.model)).Value;
        var results = editor.controller.results.Value;

        Assert.Equal(expected.nodes.Select(n => (n.fx.value, n.fy.value, n.mz.value)),
            results.nodes.Select(n => (n.reactions.f1?.value ?? 0, n.reactions.f2?.value ?? 0, n.reactions.f3?.value ?? 0)));
        Assert.Equal(-10e3, results.nodes[0].reactions.f1.Value.value + results.nodes[3].reactions.f1.Value.value, 6);
        Assert.Null(results.nodes[1].reactions.f1);
        // no load along the members: the shear and axial forces are constant along each, its diagram a band standing the
        // full 40 pt off it; the moment changes along each (the columns' ends turn the sway load's moments)
        foreach (var (button, constant) in new[] { ("showShear", true), ("showMoment", false), ("showAxial", true) }) {
            tap(editor, button);
            var (g, record) = RecordingGraphics.create();
            editor.paint(g);
            // Diagram strokes are picked out by their pen: the diagram colour at width 1.5.
            var diagrams = record.calls.Where(c => c.method == "strokePath" && c.args[0].Equals(new jalrofen.drawing.Pen(frame.view.editor.render.FrameStyles.diagramColor, 1.5)))
                .Select(c => ((jalrofen.drawing.path)c.args[1]).points.Select(p => p.p).ToArray()).ToArray();
            // The perpendicular distance of p from the line through a and b, found from the cross
            // product over the length.
            static double off(jalrofen.vectors.Vector a, jalrofen.vectors.Vector b, jalrofen.vectors.Vector p) =>
                Math.Abs((b.x - a.x) * (p.y - a.y) - (b.y - a.y) * (p.x - a.x)) / (b - a).length;
            Assert.Equal(3, diagrams.Length);
            // The end points lie on the member, so only the inner points are checked. A constant
            // diagram keeps all of them exactly 40 pt off its chord.
            Assert.All(diagrams, d => Assert.Equal(constant, d[1..^1].All(p => Math.Abs(off(d[0], d[^1], p) - 40) < 1e-6)));
        }
    }
}
