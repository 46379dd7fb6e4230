using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Foundation;
using Newtonsoft.Json.Linq;
using UIKit;
using beamer.common.constants;
using frame.model.file;
using frame.view.editor.view;
using ixsavo.ios.view;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.crosssections.summary;
using ixsavo.view.design;
using ixsavo.view.design.cards;
using ixsavo.view.home;
using ixtaro.numerics;
using jalrofen.app;
using jalrofen.apps.persistence;
using jalrofen.view;
using Xunit;

public class HomeScreenTests {
    static UINavigationController navigation => (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
    static IPortableController top => ((NativeIosController)navigation.TopViewController).portableController;

    /// The home screen as the app shows it, listing the designs stored now.
    internal static DesignListView openHome() {
        AppStart.ensureStarted();
        Platform.Current.UIFramework.pushp<DesignListActivity>(new user_context(), null, default);
        MainLoop.run();
        return ((DesignListActivity)top).view;
    }

    internal static CardListView cards(DesignListView home) => home.children.OfType<CardListView>().Single();

    static string store(string type, ixsavo.model.PersistedModel design) {
        AppStart.ensureStarted();
        user_context.daos[type].store(null, design);
        return (string)design.GetType().GetProperty("id").GetValue(design);
    }

    static value_with_units m(double x) => value_with_units.fromDouble(x, LengthUnits.Meter.key);

    static string storeBeam(string title) {
        var id = Guid.NewGuid().ToString("N");
        return store("beam-analysis", new BeamAnalysisFile { id = id, revision = "r1", version = BeamAnalysisFile.currentVersion, title = title, updatedOn = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
            beamLength = m(6), pointLoads = [], distributedLoads = [], supports = [new ConstraintModel { id = "A", type = BCs.STICK_INTO_BEAM, position = m(0) }] });
    }

    /// The design's card, the list swiped until the card stands in the middle of it.
    internal static PortableCellView reach(CardListView list, string type, string id) {
        var card = list.Cells[Array.IndexOf(list.Rows, (type, id))];
        Finger.scroll(list.frame.width / 2, list.frame.bottom - 10, Finger.centre(card).Y - (list.frame.y + list.frame.height / 2));
        return card;
    }

    /// Selects the design's card, then taps the toolbar's edit button.
    static void open(DesignListView home, string type, string id) {
        Finger.tap(reach(cards(home), type, id));
        Finger.tap(home.children.OfType<HomeTopRightToolbar>().Single().editButton);
    }

    /// Taps the card's ellipsis and picks the menu's action.
    static void pick(PortableCellView card, string action) {
        Finger.tap(card.children.OfType<RoundButtonUIViewEx>().Single());
        var root = UIApplication.SharedApplication.KeyWindow.RootViewController;
        var menu = (UIAlertController)root.PresentedViewController;
        root.DismissViewController(false, null);
        var chosen = menu.Actions.Single(a => a.Title == action);
        ((Action<UIAlertAction>)typeof(UIAlertAction).GetField("handler", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chosen))(chosen);
        MainLoop.run();
    }

    [Fact]
    public void main_shows_the_home_screen_which_lists_the_stored_designs_by_title() {
        AppStart.ensureStarted();
        Assert.IsType<DesignListActivity>(((NativeIosController)navigation.ViewControllers[0]).portableController);

        var id = storeBeam("Porch beam");
        var list = cards(openHome());

        var card = (DesignCardCellView)list.Cells[Array.IndexOf(list.Rows, ("beam-analysis", id))];
        Assert.Equal("Porch beam", typeof(DesignCardCellView).GetField("title", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(card));
        user_context.daos["beam-analysis"].delete_by_id(id);
    }

    [Fact]
    public void a_beam_design_opened_from_the_home_screen_shows_on_the_design_screen() {
        var id = storeBeam("Garage header");
        var home = openHome();

        open(home, "beam-analysis", id);

        var screen = Assert.IsType<DesignViewActivity>(top);
        var design = Assert.IsType<BeamAnalysisFile>(screen.context);
        Assert.Equal((id, "Garage header", "beam-analysis"), (design.id, design.title, design.collection));
        user_context.daos["beam-analysis"].delete_by_id(id);
    }

    [Fact]
    public void a_frame_design_opened_from_the_home_screen_opens_the_frame_designer_on_it() {
        var id = Guid.NewGuid().ToString("N");
        store("frame-design", new FrameDesignFile { id = id, revision = "r1", version = FrameDesignFile.currentVersion, title = "Portal", updatedOn = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
            nodes = [], connections = [], format = new report_formatting() });
        var home = openHome();

        open(home, "frame-design", id);

        var screen = Assert.IsType<FrameDesignViewActivity>(top);
        var context = Assert.IsType<edit_frame_design_context>(screen.context);
        Assert.Equal(("frame-design", id), (context.collection, context.frameDesignId));
        user_context.daos["frame-design"].delete_by_id(id);
    }

    [Fact]
    public void a_design_deleted_from_its_card_menu_leaves_the_home_screen_and_the_store() {
        var id = storeBeam("Shed beam");
        var list = cards(openHome());

        pick(reach(list, "beam-analysis", id), "Delete");

        Assert.DoesNotContain(("beam-analysis", id), list.Rows);
        Assert.DoesNotContain(user_context.daos["beam-analysis"].all(null), h => h.info.id == id);
    }

    /// The copy's stored text, less what makes it another document (its id, revision and dates).
    static JObject values(string type, string id) {
        var file = JObject.Parse(((ixsavo.model.PersistedModel)user_context.daos[type].all(null).Single(h => h.info.id == id).analysisModel.load()).asFile());
        foreach (var header in new[] { "id", "revision", "createdOn", "updatedOn" }) file.Remove(header);
        return file;
    }

    [Fact]
    public void copy_in_a_cards_menu_adds_a_card_for_a_stored_copy_with_the_same_values() {
        var id = storeBeam("Deck joist");
        var list = cards(openHome());
        var before = list.Rows;

        pick(reach(list, "beam-analysis", id), "Copy");

        var copy = Assert.Single(list.Rows.Except(before));
        Assert.Equal("beam-analysis", copy.Item1);
        Assert.True(JToken.DeepEquals(values("beam-analysis", id), values("beam-analysis", copy.Item2)));
        Assert.Equal("Deck joist", (string)values("beam-analysis", copy.Item2)["title"]);
        foreach (var design in new[] { id, copy.Item2 }) user_context.daos["beam-analysis"].delete_by_id(design);
    }

    [Fact]
    public void a_frames_copy_keeps_its_members_beams() {
        var id = Guid.NewGuid().ToString("N");
        store("frame-design", new FrameDesignFile { id = id, revision = "r1", version = FrameDesignFile.currentVersion, title = "Bent", updatedOn = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
            nodes = [new frame_node { id = "0" }, new frame_node { id = "1" }], connections = [new frame_connection { id = "c1", start = "0", end = "1" }], format = new report_formatting() });
        PersistenceService.Current().storeObject(null, "frame-beam/" + id, new BeamAnalysisFile { id = "c1", revision = "r1", version = BeamAnalysisFile.currentVersion, title = "c1", beamLength = m(4.5) }, false, false);
        var list = cards(openHome());
        var before = list.Rows;

        pick(reach(list, "frame-design", id), "Copy");

        var copy = Assert.Single(list.Rows.Except(before));
        var member = PersistenceService.Current().loadObject<BeamAnalysisFile>(null, "frame-beam/" + copy.Item2, "c1", null);
        Assert.Equal(4.5, member.beamLength.Value.value);
        foreach (var design in new[] { id, copy.Item2 }) user_context.daos["frame-design"].delete_by_id(design);
    }

    /// The Simply Supported Beam template (a 20 ft beam on a pin and a roller under 1 kip/ft), made from its card.
    static string makeSimplySupportedBeam(DesignListView home) {
        var dao = user_context.daos["beam-analysis"];
        var before = dao.all(null).Select(h => h.info.id).ToHashSet();
        Finger.tap(HomeCardListTests.templates<BeamTemplateCard>(cards(home)).Single(c => c.cardTitle == "Simply Supported Beam"));
        return dao.all(null).Single(h => !before.Contains(h.info.id)).info.id;
    }

    [Fact]
    public void a_selected_beam_designs_card_shows_its_beam_and_the_preview_shows_the_design_and_its_results() {
        var home = openHome();
        var id = makeSimplySupportedBeam(home);
        var card = reach(cards(home), "beam-analysis", id);
        var (g, drawn) = RecordingGraphics.create();
        card.paint(g);
        Assert.Contains("20 ft", drawn.calls.Where(c => c.method == "drawString").Select(c => (string)c.args[0])); // the beam, its length under it

        Finger.tap(card);

        var preview = home.children.OfType<ReadOnlyDesignView>().Single();
        var at = Finger.centre(preview);
        var hit = Finger.viewAt(at.X, at.Y);
        while (hit != null && hit != preview.nativeView) hit = hit.Superview;
        Assert.NotNull(hit); // the preview is in front where it stands
        var maxMoment = preview.contentScrollView.children.OfType<FlexureResultsCard>().Single().children.OfType<DetailsPropertyView>().ElementAt(1);
        for (var i = 0; i < 400 && (maxMoment.valueLabel.text ?? "N/A") == "N/A"; i++) { MainLoop.run(); System.Threading.Thread.Sleep(10); }
        // wL²/8 = 1 kip/ft × (20 ft)² / 8 = 50 kip·ft = 67.8 kN·m, as many figures as the notation shows
        Assert.Equal(67791, double.Parse(maxMoment.valueLabel.text), 67791 * 0.05);
        Assert.True(home.children.OfType<FrameReadOnlyView>().Single().hidden);
        user_context.daos["beam-analysis"].delete_by_id(id);
    }

    [Fact]
    public void a_frame_designs_card_draws_its_frames_members() {
        var id = Guid.NewGuid().ToString("N");
        vector_with_units at(double x, double y) => new() { x = m(x), y = m(y) };
        store("frame-design", new FrameDesignFile { id = id, revision = "r1", version = FrameDesignFile.currentVersion, title = "Portal", updatedOn = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
            nodes = [new frame_node { id = "0", position = at(0, 0) }, new frame_node { id = "1", position = at(0, 3) }, new frame_node { id = "2", position = at(4, 3) }, new frame_node { id = "3", position = at(4, 0) }],
            connections = [new frame_connection { id = "c0", start = "0", end = "1" }, new frame_connection { id = "c1", start = "1", end = "2" }, new frame_connection { id = "c2", start = "2", end = "3" }],
            format = new report_formatting() });
        var card = reach(cards(openHome()), "frame-design", id);
        var (g, drawn) = RecordingGraphics.create();
        card.paint(g);

        // the columns and the beam across their tops, each stopping short of its nodes by the same gap
        var strokes = drawn.strokes.ToArray();
        Assert.Equal(3, strokes.Length);
        var (left, beam, right) = (strokes[0], strokes[1], strokes[2]);
        Assert.True(left.All(p => p.x == left[0].x) && right.All(p => p.x == right[0].x) && beam.All(p => p.y == beam[0].y));
        var gap = beam.Min(p => p.x) - left[0].x;
        Assert.Equal(4.0 / 3, (right[0].x - left[0].x) / (left.Max(p => p.y) + gap - beam[0].y), 0.01); // 4 m wide, 3 m high
        Assert.All(strokes.SelectMany(s => s), p => Assert.True(p.x > 0 && p.x < card.frame.width && p.y > 0 && p.y < card.frame.height));
        user_context.daos["frame-design"].delete_by_id(id);
    }

    [Fact]
    public void a_selected_frame_designs_card_shows_the_frame_in_the_preview() {
        var id = Guid.NewGuid().ToString("N");
        store("frame-design", new FrameDesignFile { id = id, revision = "r1", version = FrameDesignFile.currentVersion, title = "Gable", updatedOn = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
            nodes = [], connections = [], format = new report_formatting() });
        var home = openHome();

        Finger.tap(reach(cards(home), "frame-design", id));

        var preview = home.children.OfType<FrameReadOnlyView>().Single();
        Assert.False(preview.hidden);
        var editor = preview.children.OfType<FrameEditor>().Single();
        Assert.Equal(("Gable", new jalrofen.drawing.rectangle(428, 10, 586, 510)), (editor.controller.model.frame.title, preview.frame));
        Assert.Empty(home.children.OfType<ReadOnlyDesignView>());
        user_context.daos["frame-design"].delete_by_id(id);
    }
}
