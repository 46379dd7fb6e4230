using System.Linq;
using UIKit;
using ixsavo.model.strength;
using ixsavo.view.crosssections.summary;
using ixsavo.view.design.resultspanel;
using ixsavo.view.design.resultspanel.panels;
using ixsavo.view.min.plot;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.view;
using Foundation;
using Xunit;

public class ResultPageTests {
    class Screen : APortableView {
        public readonly ResultsPanel panel = new ResultsPanel();
        public override void create() => addSubview(panel);
        public override void LayoutSubviews() => panel.frame = new rectangle(0, 0, 400, 800);
    }

    class ScreenController : PortableController<Screen> { }

    [Fact]
    public void the_shear_page_writes_the_aisc_shear_rows_of_the_results_it_is_given() {
        AppStart.ensureStarted();
        Platform.Current.UIFramework.pushp<ScreenController>(default, null, default);
        MainLoop.run();
        var navigation = (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
        var panel = ((ScreenController)((NativeIosController)navigation.TopViewController).portableController).view.panel;

        var update = DiagramTests.results();
        var results = update.results;
        results.shear_s = new strength_result { value = 84000 };
        results.shear_IS = new strength_result { value = 5000 };
        results.shear_ff = new strength_result { notApplicable = true };
        update.results = results;
        panel.receivePropsUpdate((update, null));
        panel.displayPage("shear");
        MainLoop.run();

        var page = Assert.Single(panel.children.OfType<ShearPage>());
        var rows = page.children.OfType<NiceVerticalGraphWidget>().Single().wg.rows.Where(r => r != null).ToArray();
        Assert.Equal(new[] { "Allowed shear", "Max. shear", "% of limit", "Webs w/ No Tension Field Action", "Interior Web Panels w/ Tension" }, rows.Select(r => r.label.text));
        Assert.Equal(("84000", "N"), (rows[0].valueLabel.text, rows[0].unitLabel.text));
        Assert.Equal("5000", rows[1].valueLabel.text);
        Assert.Equal("N/A", rows[3].valueLabel.text);

        var (g, painted) = RecordingGraphics.create();
        rows[0].draw(g);
        Assert.Contains("Allowed shear", painted.texts);
        Assert.Contains("84000 ", painted.texts);
    }
}
