using System.Linq;
using frame.model.file;
using frame.view.home;
using ixsavo.model.design;
using ixsavo.view.home;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.view;
using Xunit;

public class HomeCardListTests {
    /// The home screen's design list (templates on top, a card per stored design) in a started app.
    static CardListView openList() => HomeScreenTests.cards(HomeScreenTests.openHome());

    /// <summary>
    /// Each step uses Single, so a missing or doubled header cell or templates row throws here
    /// instead of returning an empty array.
    /// </summary>
    internal static T[] templates<T>(CardListView list) =>
        list.children.OfType<CreateNewDesignHeaderCell>().Single().children.OfType<BeamTemplatesView>().Single().children.OfType<T>().ToArray();

    [Fact]
    public void a_beam_template_card_stores_a_new_design_from_its_template_beam_and_lists_it() {
        var list = openList();
        var dao = user_context.daos["beam-analysis"];
        // Only ids that are absent now count as created, so designs left in the store by other
        // tests are ignored.
        var before = dao.all(null).Select(h => h.info.id).ToHashSet();
        var card = templates<BeamTemplateCard>(list).Single(c => c.cardTitle == "Simply Supported Beam");
        Assert.True(card.frame.width >= 12 + Font.measureStringToSize(card.cardTitle, card.theme.font_bold_16).x); // its title shows

        Finger.tap(card);

        // Every new id is collected, not just one, so the finally block also removes extras that
        // would make Assert.Single fail.
        var created = dao.all(null).Where(h => !before.Contains(h.info.id)).ToArray();
        try {
            var design = (BeamAnalysisFile)Assert.Single(created).analysisModel.load();
            Assert.Equal("Simply Supported Beam", design.title);
            Assert.Equal(20, design.beamLength.Value.value);
            Assert.Equal(new[] { "simple", "vertical roller" }, design.supports.OrderBy(s => s.id).Select(s => s.type));
            Assert.Equal(-1, Assert.Single(design.distributedLoads).magnitude1.value);
            Assert.Contains(("beam-analysis", design.id), list.Rows);
        } finally {
            foreach (var h in created) dao.delete_by_id(h.info.id);
        }
    }

    [Fact]
    public void the_custom_frame_card_stores_a_new_empty_frame_under_the_next_untitled_name() {
        var list = openList();
        var dao = user_context.daos["frame-design"];
        var before = dao.all(null).Select(h => h.info.id).ToHashSet();
        var card = templates<FrameTemplateCard>(list).Single();

        var at = Finger.centre(card);
        Finger.scrollSideways(list.frame.width / 2, at.Y, at.X - list.frame.width / 2); // the templates row swiped until the card shows
        Finger.tap(card);

        // Every new id is collected, so the finally block removes them all even when Assert.Single
        // fails on two.
        var created = dao.all(null).Where(h => !before.Contains(h.info.id)).ToArray();
        try {
            var frame = (FrameDesignFile)Assert.Single(created).analysisModel.load();
            Assert.StartsWith("Untitled", frame.title);
            Assert.Empty(frame.nodes);
            Assert.Contains(("frame-design", frame.id), list.Rows);
        } finally {
            foreach (var h in created) dao.delete_by_id(h.info.id);
        }
    }
}
