using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using UIKit;
using ixsavo.model.design;
using ixsavo.view.beam;
using ixsavo.view.beam.buttons;
using ixsavo.view.beam.loads;
using ixsavo.view.design;
using ixsavo.view.design.cards;
using ixsavo.view.design.editor;
using ixsavo.view.design.loadlist;
using ixsavo.view.design.materialcard;
using ixsavo.view.design.numpad;
using ixsavo.view.home;
using jalrofen.app;
using jalrofen.vectors;
using jalrofen.view;
using Xunit;

/// The beam design screen as a new user meets it: from the home screen Main shows, the Simply Supported Beam template
/// (20 ft, a pin A at 0 and a roller B at 20 ft, 1 kip/ft over it all), the new design's card, Edit.
public class BeamDesignScreenTests {
    static UINavigationController navigation => (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
    static IPortableController top => ((NativeIosController)navigation.TopViewController).portableController;
    /// <summary>
    /// Reads the saved design from the store, not the screen's copy. Single throws unless exactly
    /// one has the id.
    /// </summary>
    static BeamAnalysisFile stored(string id) => (BeamAnalysisFile)user_context.daos["beam-analysis"].all(null).Single(h => h.info.id == id).analysisModel.load();

    /// <summary>
    /// Walks the children property by reflection, each view before its descendants.
    /// </summary>
    static IEnumerable<IPortableView> all(IPortableView view) =>
        ((IPortableView[])view.GetType().GetProperty("children").GetValue(view)).SelectMany(all).Prepend(view);

    static (DesignView view, string id) openNewBeam() {
        AppStart.ensureStarted();
        while (navigation.ViewControllers.Length > 1) navigation.PopViewController(false);
        MainLoop.run();
        var home = ((DesignListActivity)top).view;
        var list = home.children.OfType<CardListView>().Single();
        // The rows before the tap, so the template's new design is the one row not among them.
        var before = list.Rows.ToHashSet();
        Finger.tap(all(list).OfType<BeamTemplateCard>().Single(c => c.cardTitle == "Simply Supported Beam"));
        var row = list.Rows.Single(r => !before.Contains(r));
        Finger.tap(HomeScreenTests.reach(list, row.designation, row.ID));
        Finger.tap(home.children.OfType<HomeTopRightToolbar>().Single().editButton);
        return (((DesignViewActivity)top).view, row.ID);
    }

    /// Swipes the design's content until the view stands in the middle of the screen.
    static void show(IPortableView view) => Finger.scroll(300, 500, Finger.centre(view).Y - 500);

    static void type(DesignView view, params string[] keys) {
        // Only a visible key whose text matches is tapped. "\x232B" is the backspace key.
        foreach (var key in keys) Finger.tap(all(view).OfType<NumpadButton>().First(b => b.text == key && !b.hidden));
    }

    /// The user waits a moment: the design, recalculated after the last edit, shows its results (the screen settles).
    static void settle() { System.Threading.Thread.Sleep(300); MainLoop.run(); }

    static ValueWithUnitsInputView[] inputs(IPortableView view) => all(view).OfType<ValueWithUnitsInputView>().ToArray();

    /// The reactions the supports list shows (its fourth input, by support), in N.
    static double[] reactions(DesignView view) => all(view).OfType<SupportCellView>().Select(c => inputs(c)[3].value._value ?? 0).ToArray();

    /// The canvas, swiped into view once the screen stands still, and a finger on it: to a point given in the canvas' own coordinates.
    static (BeamView beam, Func<Vector, (double x, double y)> at) canvas(DesignView view) {
        settle();
        var beam = all(view).OfType<BeamView>().First(b => b.frame.width > 0);
        show(beam);
        var centre = Finger.centre(beam);
        // Maps canvas coordinates to the screen through the canvas' centre, since its frame is
        // laid out inside the scrolled content.
        return (beam, p => (centre.X - beam.frame.width / 2 + p.x, centre.Y - beam.frame.height / 2 + p.y));
    }

    static Vector onBeam(BeamView beam, double t) => beam.beamA + (beam.beamB - beam.beamA) * t;

    /// The palette's button of the type, found where the canvas shows it.
    static LoadButton button(BeamView beam, string type) => Enumerable.Range(0, 60).SelectMany(x => Enumerable.Range(0, 140).Select(y => new Vector(x, 2 * y)))
        .Select(beam.addLoadButtonAt).First(b => b?.loadOrSupportType == type);

    /// Drags the palette's button of the type onto the beam, then taps the canvas' empty top to let the new one go.
    static void add(DesignView view, string type, double t) {
        var (beam, at) = canvas(view);
        // Drops 10 px below the beam at fraction t of its length. On the 20 ft template, 0.25 is 5
        // ft.
        var (from, to) = (at(button(beam, type).Center), at(onBeam(beam, t) + new Vector(0, 10)));
        Finger.drag(from.x, from.y, to.x, to.y);
        (beam, at) = canvas(view);
        var empty = at(new Vector(beam.frame.width / 2, 10));
        Finger.tap(empty.x, empty.y);
    }

    [Fact]
    public void a_length_typed_on_the_numpad_changes_the_beam_and_with_its_weight_its_reactions() {
        var (view, id) = openNewBeam();
        var card = all(view).OfType<BeamCard>().Single();
        var weight = all(card).OfType<MenuButton>().Single();
        show(weight);
        Finger.tap(weight);
        settle();
        // the W14X22's weight, 76972.86 N/m³ × 6.49 in² = 322.29 N/m, over 20 ft (6.096 m): 1964.69 N, half on each support
        Assert.Equal(new[] { 45464.56, 45464.56 }, reactions(view).Select(r => Math.Round(r, 2)));

        var length = inputs(card)[0];
        show(length);
        Finger.tap(length);
        // Switches to metres, then five backspaces clear the shown number before 7.5 is typed.
        type(view, "m", "\x232B", "\x232B", "\x232B", "\x232B", "\x232B", "7", ".", "5");
        settle();

        Assert.Equal((7.5, "m"), (length.value._value, length.value.units?.name()));
        Assert.Equal((7.5, "m"), (stored(id).beamLength?.value, stored(id).beamLength?.units.name()));
        var (g, drawn) = RecordingGraphics.create();
        length.draw(g);
        Assert.Contains("7.500 m", drawn.texts);   // as typed, in the app's four figures
        Assert.Equal(7.5, all(view).OfType<BeamView>().First(b => b.frame.width > 0).beamLengthInDefaultUnits, 9);
        // 322.29 N/m × 7.5 m = 2417.19 N at 3.75 m: B takes 2417.19 × 3.75 / 6.096 = 1486.95 N, A 930.24 N, each beside 10 kip (44482.22 N)
        Assert.Equal(new[] { 45412.45, 45969.17 }, reactions(view).Select(r => Math.Round(r, 2)));

        // 24.5 typed, then the ft key: the number is in feet; each of a length's unit keys is frontmost on the screen at its centre
        type(view, "\x232B", "\x232B", "\x232B", "2", "4", ".", "5", "ft");
        Assert.Equal((24.5, "ft"), (stored(id).beamLength?.value, stored(id).beamLength?.units.name()));
        var keys = all(view).OfType<NumpadButton>().Where(b => new[] { "m", "cm", "mm", "ft", "in", "yd" }.Contains(b.text)).ToArray();
        Assert.Equal(6, keys.Length);
        // Each unit key must be the view a touch at its centre reaches.
        Assert.All(keys, k => Assert.Same(k.nativeView, Finger.viewAt(Finger.centre(k).X, Finger.centre(k).Y)));
        user_context.daos["beam-analysis"].delete_by_id(id);
    }

    [Fact]
    public void two_supports_a_force_and_a_distributed_load_added_from_the_palette_are_each_listed_and_typed_into_in_their_cells() {
        var (view, id) = openNewBeam();

        add(view, "simple", 0.25);
        add(view, "vertical roller", 0.75);
        add(view, "force", 0.5);
        add(view, "distributed", 0.3);

        var supports = all(view).OfType<SupportCellView>().Select(c => Math.Round(inputs(c)[0].value._value ?? -1, 3));
        // 0 and 20 ft are the template's own supports. The drops at 0.25 and 0.75 land at 5 and 15
        // ft.
        Assert.Equal(new[] { 0, 5, 15, 20.0 }, supports.Order());
        var loads = all(view).OfType<LoadCellView>().Select(c => (inputs(c).Length, Math.Round(inputs(c)[0].value._value ?? -1, 3)));
        // the force at 10 ft; a new distributed load spans a third of the beam from where it is dropped
        Assert.Equal(new[] { (3, 10.0), (5, 0.0), (5, 6.0) }, loads.Order());
        Assert.Equal((4, 1, 2), (stored(id).supports.Count, stored(id).pointLoads.Count, stored(id).distributedLoads.Count));

        // the force's magnitude shows -1 kN: 2.5 typed is in kN; the support at 5 ft moved to 8 ft by its cell
        var magnitude = inputs(all(view).OfType<LoadCellView>().Single(c => inputs(c).Length == 3))[1];
        Assert.Equal((-1.0, "kN"), (magnitude.value._value, magnitude.value.units?.name()));
        show(magnitude);
        Finger.tap(magnitude);
        type(view, "\x232B", "\x232B", "\x232B", "\x232B", "2", ".", "5");
        var position = inputs(all(view).OfType<SupportCellView>().Single(c => Math.Round(inputs(c)[0].value._value ?? -1, 3) == 5))[0];
        show(position);
        Finger.tap(position);
        // One backspace clears the 5, and 8 is typed in its place.
        type(view, "\x232B", "8");
        settle();
        // Compared by size, so the sign the force keeps does not matter here.
        Assert.Equal((2.5, "kN"), (Math.Abs(stored(id).pointLoads.Single().magnitude.value), stored(id).pointLoads.Single().magnitude.units.name()));
        Assert.Equal(new[] { 0, 8, 15, 20.0 }, stored(id).supports.Select(s => Math.Round(s.position.convertTo(ixtaro.numerics.LengthUnits.Foot.key).value, 3)).Order());
        user_context.daos["beam-analysis"].delete_by_id(id);
    }

    [Fact]
    public void a_value_typed_into_a_loads_cell_changes_that_load_and_the_reactions() {
        var (view, id) = openNewBeam();
        var start = inputs(all(view).OfType<LoadCellView>().Single())[0];
        show(start);
        Finger.tap(start);
        type(view, "2");   // in the unit the input shows, feet
        settle();

        var load = stored(id).distributedLoads.Single();
        Assert.Equal((2.0, "ft", 20.0), (load.position1.value, load.position1.units.name(), load.position2.value));
        // 1 kip/ft from 2 ft to 20 ft: 18 kip at 11 ft, B takes 18 × 11 / 20 = 9.9 kip (44037.4 N), A 8.1 kip (36030.6 N)
        Assert.Equal(new[] { 36030.6, 44037.4 }, reactions(view).Select(r => Math.Round(r, 1)));
        user_context.daos["beam-analysis"].delete_by_id(id);
    }

    [Fact]
    public void a_force_dragged_along_the_beam_shows_its_new_position() {
        var (view, id) = openNewBeam();
        var (beam, at) = canvas(view);
        // two buttons a row: the second (the hinge) stands beside the first (the simple support), to its right
        var (simple, hinge) = (button(beam, "simple").Center, button(beam, "hinge").Center);
        Assert.True(hinge.y == simple.y && hinge.x > simple.x, $"simple support at {simple}, hinge at {hinge}");
        var tapped = at(button(beam, "force").Center);
        Finger.tap(tapped.x, tapped.y);
        (beam, at) = canvas(view);
        var force = beam.loadControllers.Single(l => l.Model is ixsavo.model.design.loads.LoadModel && !l.isReactionLoad);
        // A tapped force button places the force at 10 ft, midspan of the 20 ft beam.
        Assert.Equal(10, force.loadView.leftPositionLabelController.MarkerValue.value, 9);

        // the new force and the template's 1 kip/ft, both downward, are painted over the beam; the force's arrowhead points down
        var loads = beam.loadControllers.Where(l => !l.isReactionLoad && l.loadView is ForceView or DistributedForceView).ToArray();
        Assert.Equal(2, loads.Length);
        foreach (var load in loads) {
            var (g, painted) = RecordingGraphics.create();
            load.loadView.render(g);
            var strokes = painted.strokes.ToArray();
            Assert.True(strokes.Length > 0 && strokes.All(s => s.All(p => p.y < beam.beamA.y)), $"{load.Model.type} under the beam line (y {beam.beamA.y}): {string.Join(" ", strokes.SelectMany(s => s))}");
            // The arrowhead is a three-point stroke whose middle point is lowest on screen, that
            // is, has the largest y.
            if (load == force) Assert.Contains(strokes, s => s.Length == 3 && s[1].y > Math.Max(s[0].y, s[2].y));
        }

        var (from, to) = (at(force.loadView.renderRectangle.center), at(onBeam(beam, 0.8)));
        // The drag keeps its starting y so the force slides along the beam. 0.8 of 20 ft is 16 ft.
        Finger.drag(from.x, from.y, to.x, from.y);

        force = beam.loadControllers.Single(l => l.Model is ixsavo.model.design.loads.LoadModel && !l.isReactionLoad);
        Assert.Equal((16.0, "ft"), (Math.Round(force.loadView.leftPositionLabelController.MarkerValue.value, 3), force.loadView.leftPositionLabelController.MarkerValue.units.name()));
        Assert.Equal(16, stored(id).pointLoads.Single().position.value, 3);
        user_context.daos["beam-analysis"].delete_by_id(id);
    }

    [Fact]
    public void the_screen_shows_the_designs_title_description_and_date() {
        var (view, id) = openNewBeam();

        var annotations = all(view).OfType<AnnotationsView>().Single();
        // Title and description carry an asterisk. The date is today's, in the current culture's
        // month name.
        Assert.Equal(new[] { "Simply Supported Beam*", "A beam on a pin and a roller under a uniform load.*", id, DateTime.Now.ToString("MMMM dd yyyy") },
            all(annotations).OfType<PortableLabelView>().Select(l => l.text));
        user_context.daos["beam-analysis"].delete_by_id(id);
    }

    [Fact]
    public void back_returns_to_the_home_screen_which_lists_the_design_with_its_new_values() {
        var (view, id) = openNewBeam();
        add(view, "force", 0.5);
        var back = all(view).OfType<RoundRectangleButtonUIViewEx>().Single(b => b.text == "Back");

        Finger.tap(back);

        var home = Assert.IsType<DesignListActivity>(top).view;
        var list = home.children.OfType<CardListView>().Single();
        // The design just edited is listed first.
        Assert.Equal(("beam-analysis", id), list.Rows[0]);
        Assert.Equal(10, stored(id).pointLoads.Single().position.value, 9);
        user_context.daos["beam-analysis"].delete_by_id(id);
    }

    [Fact]
    public void a_safety_factor_typed_on_the_shear_cards_numpad_is_the_designs() {
        var (view, id) = openNewBeam();
        // The first visible input is the shear safety factor.
        var omega = inputs(all(view).OfType<ShearCard>().Single()).First(i => !i.hidden);   // ASD: the shear safety factor, none set yet
        show(omega);
        Finger.tap(omega);
        type(view, "1", ".", "5");

        // The safety factor is stored as a decimal.
        Assert.Equal(1.5m, stored(id).limits.shearSafetyFactor);
        Assert.Equal((1.5, "-"), (omega.value._value, omega.value.units?.name()));
        user_context.daos["beam-analysis"].delete_by_id(id);
    }

    [Fact]
    public void a_tensile_strength_typed_then_backspaced_on_the_material_cards_numpad_leaves_the_design_without_one() {
        var (view, id) = openNewBeam();
        var card = all(view).OfType<MaterialCard>().Single();
        var tensile = all(card).OfType<PortableLabelView>().Single(l => l.text == "Tensile strength");
        // Fu is the input whose top lines up with its label's.
        var fu = inputs(card).Single(i => i.frame.top == tensile.frame.top);   // Fu, beside its label; the new beam's material has none
        show(fu);
        Finger.tap(fu);
        type(view, "5");
        Assert.Equal(5, stored(id).material.minimumTensileStrength?.value);

        type(view, "\x232B");
        settle();
        // Backspacing the only digit removes the value, leaving null rather than zero.
        Assert.Null(stored(id).material.minimumTensileStrength);
        user_context.daos["beam-analysis"].delete_by_id(id);
    }
}
