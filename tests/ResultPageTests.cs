using System;
using System.Collections.Generic;
using System.Linq;
using beamer.common.constants;
using beamer.db;
using Foundation;
using UIKit;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.components;
using ixsavo.view.crosssections.summary;
using ixsavo.view.design;
using ixsavo.view.design.cards;
using ixsavo.view.design.editor;
using ixsavo.view.design.plot;
using ixsavo.view.design.resultspanel;
using ixsavo.view.home;
using ixsavo.view.min.plot;
using ixtaro.numerics;
using jalrofen.app;
using jalrofen.view;
using Xunit;

/// A beam the user made: 6 m on a pin and a roller, 10 kN down at 2 m and 4 kN/m over the span; a W12X26 (I = 8.5e-5 m⁴,
/// Sx = 33.4 in³ = 5.473e-4 m³, d·tw = 1.810e-3 m²) of a steel with E = 200 GPa, Fy = 345 MPa. Statics: R_A = 10·4/6 + 4·6/2 =
/// 18.67 kN, R_B = 15.33 kN; the shear crosses zero at 2.167 m, where M = 18.67·2.167 − 10·0.167 − 4·2.167²/2 = 29.39 kN·m.
public class ResultPageTests {
    static value_with_units v(double x, unit_info_data u) => value_with_units.fromDouble(x, u.key);

    /// Stores the beam and opens it from the home screen (its card, then Edit); the sections' table is loaded as the
    /// app's section library loads it. The user may have kept a notation in the app's settings first.
    static DesignView open(number_display_formatting? kept = null) {
        AppStart.ensureStarted();
        var services = new DataServices();
        services.wireUp();
        var search = new SectionSearchService { dataServices = services };
        search.loadSync(new[] { NSBundle.MainBundle.PathForResource("SectionRecords", "csv") });
        SectionSearchService.instance = search;
        var id = Guid.NewGuid().ToString("N");
        user_context.daos["beam-analysis"].store(null, new BeamAnalysisFile {
            id = id, revision = "r1", version = BeamAnalysisFile.currentVersion, title = "Floor beam", updatedOn = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), designMethod = "ASD",
            beamLength = v(6, LengthUnits.Meter),
            material = new material_model { elasticModulus = v(200e9, PressureUnits.Pa), yieldStrength = v(345e6, PressureUnits.Pa), minimumTensileStrength = v(450e6, PressureUnits.Pa) },
            crossSection = new geometry_model { momentOfInertia = v(8.5e-5, InertiaUnits.Meter), area = v(4.9e-3, AreaUnits.Meter), reference = new cross_section_reference { designationId = "W12X26" } },
            supports = new HashSet<ConstraintModel> { new() { id = "A", type = BCs.HINGE, position = v(0, LengthUnits.Meter) }, new() { id = "B", type = BCs.PUSH_PULL_SUPPORT, position = v(6, LengthUnits.Meter) } },
            pointLoads = new HashSet<LoadModel> { new() { id = "P", type = LoadType.Force, position = v(2, LengthUnits.Meter), magnitude = v(-10, ForceUnits.KiloNewton) } },
            distributedLoads = new HashSet<LoadModelEx> { new() { id = "W", type = LoadType.Distributed, position1 = v(0, LengthUnits.Meter), position2 = v(6, LengthUnits.Meter),
                magnitude1 = v(-4, ForceDensityUnits.KiloNewtonPerMeter), magnitude2 = v(-4, ForceDensityUnits.KiloNewtonPerMeter) } },
        });
        var home = HomeScreenTests.openHome();
        var navigation = (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
        if (kept is { } notation) ((DesignListActivity)((NativeIosController)navigation.TopViewController).portableController).userContext.getOrSet("app", () => new config_data(), true).settings.notation = notation;
        Finger.tap(HomeScreenTests.reach(HomeScreenTests.cards(home), "beam-analysis", id));
        Finger.tap(home.children.OfType<HomeTopRightToolbar>().Single().editButton);
        user_context.daos["beam-analysis"].delete_by_id(id);
        return ((DesignViewActivity)((NativeIosController)navigation.TopViewController).portableController).view;
    }

    static DesignContentScrollView content(DesignView screen) => screen.children.OfType<DesignContentScrollView>().Single();
    static string[] row(ResultsCard card, int i) { var r = card.children.OfType<DetailsPropertyView>().ElementAt(i); return new[] { r.valueLabel.text, r.unitLabel.text }; }

    static IEnumerable<IPortableView> all(IPortableView v) => ((dynamic)v).children is IPortableView[] c ? c.SelectMany(all).Prepend(v) : new[] { v };

    static IEnumerable<string> painted(IPortableView view) {
        var (g, record) = RecordingGraphics.create();
        view.draw(g);
        return record.texts;
    }

    [Fact]
    public void the_cards_and_diagrams_show_the_beams_results_to_four_figures_in_the_users_units() {
        var screen = content(open());

        Assert.Equal(new[] { "18670", "N" }, row(screen.children.OfType<ShearResultsCard>().Single(), 1));
        Assert.Equal(new[] { "29390", "Nm" }, row(screen.children.OfType<FlexureResultsCard>().Single(), 1));
        var deflection = screen.children.OfType<DiagramView>().Single(d => d.helper is ixsavo.view.min.diagrams.DeflectionDiagramHelper);
        Assert.Contains("-0.006234 m", painted(deflection.children.OfType<DiagramPlotView>().Single())); // 5wL⁴/384EI-type superposition, largest at 2.9 m
        Assert.Contains("Deflection (m)", deflection.children.OfType<PortableLabelView>().Select(l => l.text));
    }

    [Fact]
    public void a_notation_the_user_kept_is_the_one_the_design_opens_with() {
        var screen = content(open(number_display_formatting.@checked(6, 3)));

        Assert.Equal(new[] { "18700", "N" }, row(screen.children.OfType<ShearResultsCard>().Single(), 1));
    }

    /// Each diagram's " > " opens its page on the beam's values, in the input column down to the screen's bottom, no row
    /// blank, each share of a limit a percentage or N/A and each limit state's row its own strength; the page's Back leaves the
    /// charts, a second one closes the panel.
    [Fact]
    public void each_diagrams_page_lists_the_beams_values_and_closes() {
        var screen = open();
        var expected = new Dictionary<string, string> {
            ["Shear force"] = "18670 N", ["Moment"] = "29390 Nm", ["Deflection"] = "-0.006234 m",
            ["Slope"] = "-0.003425 radians", // wL³/24EI + Pb(L²−b²)/6LEI at the pin
            ["Shear stress"] = "1.031E+007 Pa", // 18.67 kN over d·tw
            ["Max. top bending stress"] = "-5.370E+007 Pa", // 29.39 kN·m / Sx
            ["Bottom bending stress"] = "5.370E+007 Pa",
        };
        var pages = new Dictionary<string, Dictionary<string, string>>();
        foreach (var diagram in content(screen).children.OfType<DiagramView>()) {
            var button = diagram.children.OfType<RoundRectangleButtonUIViewEx>().Single();
            Finger.scroll(300, 600, Finger.centre(button).Y - 600);
            Finger.tap(button);
            var panel = screen.children.OfType<ResultsPanel>().Single();
            var page = panel.children.OfType<ChartPage>().Single();
            var toolbar = panel.children.OfType<SimpleNavigationTopToolbar>().Single();
            if (expected.TryGetValue(page.title, out var value)) Assert.Contains(value, painted(page.children.OfType<NiceVerticalGraphWidget>().First()));
            Assert.Equal((page.title, 70.0, 1366.0), (toolbar.title, panel.frame.y, panel.frame.bottom));
            var shown = all(page).OfType<DetailsPropertyView>().Select(r => (r.label.text, value: (r.valueLabel.text + " " + r.unitLabel.text).Trim())).ToArray();
            Assert.DoesNotContain(shown, r => r.value == "");
            Assert.All(shown.Where(r => r.Item1.Contains('%') || r.Item1.EndsWith("ratio")), r => Assert.Matches(@"^(N/A|[-+\d.E]+ %)$", r.value));
            pages[page.title] = shown.GroupBy(r => r.Item1).ToDictionary(g => g.Key, g => string.Join(", ", g.Select(r => r.value)));
        }
        // δ = 0.006234 m against L/360 = 16.67 mm; V = 18.667 kN against 0.6 Fy d·tw / 1.5 = 249.82 kN; τ = 10.31 MPa against Fu = 450 MPa
        Assert.Equal(("0.006234 m", "37.40 %"), (pages["Deflection"]["Max. service Deflection"], pages["Deflection"]["% of limit"]));
        Assert.Equal("7.472 %", pages["Shear force"]["% of limit"]);
        Assert.Equal(new[] { "4.500E+008 Pa", "1.031E+007 Pa", "2.291 %" }, pages["Shear stress"].Values);
        Assert.Equal(("3.450E+008 Pa", "5.370E+007 Pa"), (pages["Max. top bending stress"]["Max. allowed compression"], pages["Max. top bending stress"]["Max. compression"]));
        Assert.EndsWith("15.56 %", pages["Max. top bending stress"]["% of limit"]);
        var rows = pages["Bottom bending stress"];
        Assert.Equal("3.450E+008 Pa", rows["Allowed tension"]);
        Assert.Equal("5.370E+007 Pa", rows["Max. tension"]);
        Assert.Equal("15.56 %", rows["% of limit (tension)"]); // 53.70 / 345 MPa
        Assert.Equal("3.450E+008 Pa", rows["Allowed compression"]);
        Assert.Equal(0, double.Parse(rows["Max. compression"].Split(' ')[0]), 6); // the bottom fibre is in tension all along
        Assert.Equal(0, double.Parse(rows["% of limit (compression)"].Split(' ')[0]), 6);
        // each limit state's row its own available strength, ASD (Ω = 1.67, rupture 2): Fy Zx with Zx = 6.096e-4 m³, then
        // lateral-torsional buckling over Lb = 6 m, which governs; Fy Ag and Fu·0.75 Ag with Ag = 4.935e-3 m²; E3 flexural
        // buckling over 6 m about x (r = 131.3 mm, E7's effective area 0.9424 Ag) and y (r = 38.35 mm), E4 torsional buckling
        // (J, Cw); the web's G2.1 shear strength, the one the check gives
        Assert.Equal(new[] { "125900 Nm", "51280 Nm", "N/A", "N/A", "N/A", "N/A", "N/A" }, pages["Moment"].Values.Skip(3));
        Assert.Equal(new[] { "1.020E+006 N", "832900 N", "0 N" }, pages["Tensile force"].Values.Skip(1).Take(3));
        Assert.Equal(new[] { "824800 N", "209100 N", "497600 N" }, pages["Compressive force"].Values.Skip(3));
        Assert.Equal("249800 N", pages["Shear force"]["Webs w/ No Tension Field Action"]);

        var back = () => Finger.tap(screen.children.OfType<ResultsPanel>().Single().children.OfType<SimpleNavigationTopToolbar>().Single().children.OfType<RoundRectangleButtonUIViewEx>().Single());
        back();
        Assert.Equal("Charts", screen.children.OfType<ResultsPanel>().Single().children.OfType<SimpleNavigationTopToolbar>().Single().title);
        back();
        Assert.Empty(screen.children.OfType<ResultsPanel>());
    }
}
