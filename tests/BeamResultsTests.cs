using System;
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using Foundation;
using UIKit;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.beam;
using ixsavo.view.crosssections.summary;
using ixsavo.view.design.editor;
using ixsavo.view.design.messageview;
using ixsavo.view.home;
using ixtaro.numerics;
using jalrofen.app;
using jalrofen.view;
using Xunit;

/// The results of a beam the user made, as the design screen shows them: the reactions on the canvas and on the load
/// combinations' cards, the solver's message for a beam that cannot stand, and no values from before the last edit.
public class BeamResultsTests {
    static UINavigationController navigation => (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
    static value_with_units m(double x) => value_with_units.fromDouble(x, LengthUnits.Meter.key);
    /// <summary>
    /// Hidden views are dropped along with all their descendants. Children are read by reflection
    /// through a property named "children", so every portable view in the tree must have one.
    /// </summary>
    static IEnumerable<IPortableView> tree(IPortableView v) => v.hidden ? [] : new[] { v }.Concat(((IPortableView[])v.GetType().GetProperty("children").GetValue(v)).SelectMany(tree));
    /// The portable views of that kind the screen on top shows.
    static IEnumerable<T> shown<T>() => tree(((NativeIosController)navigation.TopViewController).portableController.portableView).OfType<T>();

    /// A 6 m LRFD beam of A992 steel on a pin (A, at 0) and a roller (B, at 6 m) under 10 kN dead at 2 m (P) and 4 kN/m live over the span (w),
    /// stored as the user left it, opened from the home screen as the app shows it (its card tapped, then Edit), scrolled to its canvas.
    static BeamView open() {
        AppStart.ensureStarted();
        var design = new BeamAnalysisFile {
            id = Guid.NewGuid().ToString("N"), revision = "r1", version = BeamAnalysisFile.currentVersion, title = "Six metre beam", designMethod = "LRFD", updatedOn = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
            beamLength = m(6),
            material = new material_model { elasticModulus = value_with_units.fromDouble(200e9, PressureUnits.Pa.key), yieldStrength = value_with_units.fromDouble(345e6, PressureUnits.Pa.key) },
            crossSection = new geometry_model { momentOfInertia = value_with_units.fromDouble(8.5e-5, InertiaUnits.Meter.key), area = value_with_units.fromDouble(4.9e-3, AreaUnits.Meter.key) },
            supports = [new() { id = "A", type = beamer.common.constants.BCs.PUSH_PULL_SUPPORT, position = m(0) }, new() { id = "B", type = beamer.common.constants.BCs.VERTICAL_ROLLER_SUPPORT, position = m(6) }],
            pointLoads = [new() { id = "P", type = LoadType.Force, category = "dead", position = m(2), magnitude = value_with_units.fromDouble(-10, ForceUnits.KiloNewton.key) }],
            distributedLoads = [new() { id = "w", type = LoadType.Distributed, category = "live", position1 = m(0), position2 = m(6),
                magnitude1 = value_with_units.fromDouble(-4, ForceDensityUnits.KiloNewtonPerMeter.key), magnitude2 = value_with_units.fromDouble(-4, ForceDensityUnits.KiloNewtonPerMeter.key) }],
        };
        // The design is stored so that the home screen lists it and it can be reached by tapping
        // its card. It is deleted only after the canvas has loaded, so no stored copy is left
        // behind.
        user_context.daos["beam-analysis"].store(null, design);
        var home = HomeScreenTests.openHome();
        Finger.tap(HomeScreenTests.reach(HomeScreenTests.cards(home), "beam-analysis", design.id));
        Finger.tap(home.children.OfType<HomeTopRightToolbar>().Single().editButton);
        var canvas = shown<DesignBeamView>().Single().children.OfType<BeamView>().Single();
        // Reactions appear only after the throttled calculation has reached the main loop.
        settle(() => reactions(canvas).Length > 0);
        var at = Finger.centre(canvas);
        Finger.scroll(at.X, 600, at.Y - 300); // the canvas swiped up to the screen's top half
        user_context.daos["beam-analysis"].delete_by_id(design.id);
        return canvas;
    }

    /// Runs the main loop until the condition holds (the calculations run on their throttle's thread) and a little after.
    static void settle(Func<bool> done, int atMost = 300) {
        // This loop is bounded by atMost × 10 ms, which is 3 s by default. A condition that never
        // holds does not fail here; it simply ends the wait.
        for (var i = 0; i < atMost && !done(); i++) { MainLoop.run(); System.Threading.Thread.Sleep(10); }
        // These 40 more runs, about 0.4 s, let updates that arrive just after the condition holds
        // land before the asserts.
        for (var i = 0; i < 40; i++) { MainLoop.run(); System.Threading.Thread.Sleep(10); }
    }

    /// The reactions a beam view shows, as loads: support id, position (m), upward force (kN).
    static (string id, double at, double kN)[] reactions(BeamView beam) => beam.loadControllers.Where(l => l.isReactionLoad).Select(l => (LoadModel)l.Model)
        .Select(r => (r.id, r.position.convertTo(LengthUnits.Meter.key).value, r.magnitude.convertTo(ForceUnits.KiloNewton.key).value)).OrderBy(r => r.id).ToArray();

    static CGPoint glyph(BeamView beam, string id, double fromBottom = 0) {
        // The glyph's render rectangle is in the beam view's coordinates and is converted to
        // window coordinates, which is where Finger works. A positive fromBottom picks a point
        // that far above the glyph's bottom edge instead of its centre.
        var r = beam.loadControllers.Single(l => l.Model.id == id && !l.isReactionLoad).loadView.renderRectangle;
        return ((UIView)beam.nativeView).ConvertPointToView(new CGPoint(r.center.x, fromBottom > 0 ? r.bottom - fromBottom : r.center.y), null);
    }

    static void assertReactions(BeamView beam, double a, double b) {
        var shown = reactions(beam);
        // reactions() sorts by id, so A always comes first and B second.
        Assert.Equal(new[] { "A", "B" }, shown.Select(r => r.id));
        Assert.Equal(0, shown[0].at, 6);
        Assert.Equal(6, shown[1].at, 6);
        Assert.Equal(a, shown[0].kN, 6);
        Assert.Equal(b, shown[1].kN, 6);
    }

    [Fact]
    public void the_canvas_and_the_combination_cards_show_the_supports_reactions() {
        var canvas = open();

        // statics: RB = (10 kN x 2 m + 24 kN x 3 m) / 6 m = 15.333 kN, RA = 34 kN - RB = 18.667 kN
        assertReactions(canvas, 18.666667, 15.333333);
        var cards = shown<CombinationCard>().ToDictionary(c => c.model.id, c => c.children.OfType<BeamView>().Single());
        // The expected keys follow the order in which the cards are found in the view tree.
        Assert.Equal(new[] { "1.4D", "1.2D + 1.6L", "1.2D + L", "0.9D" }, cards.Keys);
        Assert.All(cards.Values, beam => Assert.True(beam.frame.width > 200 && beam.frame.height > 100));
        assertReactions(cards["1.4D"], 9.333333, 4.666667);         // 14 kN at 2 m
        assertReactions(cards["1.2D + 1.6L"], 27.2, 23.2);          // 12 kN at 2 m, 6.4 kN/m
        assertReactions(cards["1.2D + L"], 20, 16);                 // 12 kN at 2 m, 4 kN/m
        assertReactions(cards["0.9D"], 6, 3);                       // 9 kN at 2 m
    }

    [Fact]
    public void a_support_dragged_off_the_beam_shows_the_solvers_message_instead_of_zeros() {
        var canvas = open();
        // B is grabbed 4 points above the bottom of its glyph and dragged 400 points up, off the
        // beam.
        var at = glyph(canvas, "B", fromBottom: 4);

        Finger.drag(at.X, at.Y, at.X, at.Y - 400);
        // The wait ends once no reactions are shown.
        settle(() => reactions(canvas).Length == 0);

        Assert.DoesNotContain(canvas.loadControllers, l => l.Model.id == "B");
        Assert.Empty(reactions(canvas));
        var message = shown<MessageView>().Single();
        Assert.False(message.isEmpty);
        Assert.True(message.frame.height > 0);
        // The message text is read from the private field _viewModel, so renaming that field
        // breaks this test.
        var text = ((message_view_view_model?)typeof(MessageView).GetField("_viewModel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(message)).Value.message;
        Assert.Equal("The beam cannot stand on its supports: add more supports or fix one.", text);
        var rows = shown<DetailsPropertyView>().Where(r => r.label.text is "Max. shear" or "Max. moment").ToArray();
        Assert.Equal(2, rows.Length);
        // With no solution, the max shear and max moment rows show N/A instead of zeros.
        Assert.All(rows, r => Assert.Equal("N/A", r.valueLabel.text));
    }

    [Fact]
    public void after_quick_edits_the_canvas_and_the_cards_show_the_last_edits_results() {
        var canvas = open();
        var beam = (canvas.beamA.x, canvas.beamB.x);
        // This maps metres linearly onto window x across the 6 m span between beamA and beamB. For
        // example, 4 m lands two thirds of the way from A to B.
        double screenX(double metres) => ((UIView)canvas.nativeView).ConvertPointToView(new CGPoint(beam.Item1 + metres / 6 * (beam.Item2 - beam.Item1), 0), null).X;

        var p = glyph(canvas, "P");
        Finger.drag(p.X, p.Y, screenX(4), p.Y);      // P to 4 m, then at once (within the throttle's wait) to 1 m
        // The second drag starts where the first one dropped P.
        Finger.drag(screenX(4), p.Y, screenX(1), p.Y);
        // The position is read right after the drops. settle with a condition that never holds
        // then always runs the full 60 + 40 iterations, about 1 s.
        var position = ((LoadModel)canvas.loadControllers.Single(l => l.Model.id == "P").Model).position.convertTo(LengthUnits.Meter.key).value;
        settle(() => false, 60);

        // statics with P at x: RB = (10 x + 72) / 6, RA = 34 - RB
        var rb = (10 * position + 72) / 6;
        // The drop is allowed to land up to 0.2 m off 1 m.
        Assert.InRange(position, 0.8, 1.2);
        // At x = 1 m: RB = 82 / 6 = 13.667 kN and RA = 34 − RB = 20.333 kN.
        assertReactions(canvas, 34 - rb, rb);
        var card = shown<CombinationCard>().Single(c => c.model.id == "1.4D").children.OfType<BeamView>().Single();
        // Under 1.4D, 14 kN acts at x. At x = 1 m, RB = 14 / 6 = 2.333 kN and RA = 11.667 kN.
        assertReactions(card, 14 - 14 * position / 6, 14 * position / 6);
    }
}
