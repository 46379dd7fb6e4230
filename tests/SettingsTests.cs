using System;
using System.IO;
using System.Linq;
using UIKit;
using beamer.common.constants;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.crosssections.summary;
using ixsavo.view.design;
using ixsavo.view.design.cards;
using ixsavo.view.design.editor;
using ixsavo.view.design.geometrycard;
using ixsavo.view.design.numpad;
using ixsavo.view.design.plot;
using ixsavo.view.home;
using ixsavo.view.settings;
using ixtaro.numerics;
using jalrofen.app;
using jalrofen.view;
using Xunit;

/// The app's settings, opened from the home screen's settings button; what is picked there is kept on the device.
public class SettingsTests : IDisposable {
    static UINavigationController navigation => (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
    static DeflectionSettingsActivity top => (DeflectionSettingsActivity)((NativeIosController)navigation.TopViewController).portableController;
    /// <summary>
    /// The settings file lives under the app data path and the persistence prefix. Each test
    /// restores it afterwards.
    /// </summary>
    static string kept => Path.Combine(Platform.Current.configuration.appDataPath, Platform.Current.configuration.persistencePathPrefix, "settings.json");
    readonly string before;
    readonly BeamAnalysisFile beam = new() {
        id = Guid.NewGuid().ToString("N"), revision = "r1", version = BeamAnalysisFile.currentVersion, title = "Lintel", updatedOn = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), designMethod = "ASD",
        beamLength = m(6), distributedLoads = [], pointLoads = [new() { id = "P", type = LoadType.Force, position = m(2), magnitude = value_with_units.fromDouble(-10, ForceUnits.KiloNewton.key) }],
        supports = [new() { id = "A", type = BCs.HINGE, position = m(0) }, new() { id = "B", type = BCs.PUSH_PULL_SUPPORT, position = m(6) }],
        material = new material_model { elasticModulus = value_with_units.fromDouble(200e9, PressureUnits.Pa.key) },
        crossSection = new geometry_model { momentOfInertia = value_with_units.fromDouble(8.5e-5, InertiaUnits.Meter.key), area = value_with_units.fromDouble(4.9e-3, AreaUnits.Meter.key) },
    };
    static value_with_units m(double x) => value_with_units.fromDouble(x, LengthUnits.Meter.key);

    public SettingsTests() {
        AppStart.ensureStarted();
        // The file as it was before the test is kept here. Null means there was none, and Dispose
        // then deletes any file the test wrote.
        before = File.Exists(kept) ? File.ReadAllText(kept) : null;
    }

    /// The settings as they were; the app started again on them.
    public void Dispose() {
        // Restoring or deleting the file lets later tests start on the same settings. The restart
        // below makes the app load them.
        if (before != null) File.WriteAllText(kept, before); else if (File.Exists(kept)) File.Delete(kept);
        user_context.daos["beam-analysis"].delete_by_id(beam.id);
        HomeToolbarTests.start();
    }

    static SettingsView openSettings(DesignListView home) {
        var toolbar = home.children.OfType<HomeTopLeftToolbar>().Single();
        // The settings button is the toolbar's only round button besides open-file.
        Finger.tap(toolbar.children.OfType<RoundButtonUIViewEx>().Single(b => b != toolbar.openFileButton));
        return top.view;
    }

    static PortableButton button(PortableGroupView view, string text) => view.children.OfType<PortableButton>().First(b => b.text == text);
    static string[] texts(PortableGroupView view) => view.children.OfType<PortableButton>().Select(b => b.text).ToArray();

    [Fact]
    public void settings_opened_from_home_keep_the_number_format_and_units_picked_after_the_app_is_started_again() {
        // Without a kept file the app starts on its defaults: threshold 6 and four figures.
        if (File.Exists(kept)) File.Delete(kept);
        // The beam is stored so the home screen shows a card for it.
        user_context.daos["beam-analysis"].store(null, beam);
        var settings = openSettings(HomeToolbarTests.start());
        Assert.Equal(new[] { "6", "4" }, texts(settings.formattingView).Take(2)); // the threshold and figures the app starts with

        Finger.tap(button(settings.formattingView, "5"));
        Finger.tap(button(settings.formattingView, "6")); // the threshold, first: it moves on to 7
        // One tap moves length from m to cm. Area, volume and inertia follow it, and force stays
        // in N.
        Finger.tap(button(settings.units, "length: m"));

        // the quantities made of lengths follow the length unit
        Assert.Equal(new[] { "length: cm", "area: cm²", "volume: cm3", "inertia: cm⁴", "length6: cm⁶", "force: N" }, texts(settings.units).Take(6));

        // started again, a beam opened from home: 10 kN at 2 m of a 6 m span gives R_A = 10·4/6 = 6.6667 kN, to five figures
        var home = HomeToolbarTests.start();
        // Opening the beam after a restart shows whether the picked settings survived it.
        Finger.tap(HomeScreenTests.reach(HomeScreenTests.cards(home), "beam-analysis", beam.id));
        Finger.tap(home.children.OfType<HomeTopRightToolbar>().Single().editButton);
        var content = ((DesignViewActivity)((NativeIosController)navigation.TopViewController).portableController).view.children.OfType<DesignContentScrollView>().Single();
        var shear = content.children.OfType<ShearResultsCard>().Single().children.OfType<DetailsPropertyView>().ElementAt(1);
        // The force unit is still N, so 6.6667 kN shows as 6666.7 with five figures.
        Assert.Equal(("6666.7", "N"), (shear.valueLabel.text, shear.unitLabel.text));
        // δmax = P·b·(L² − b²)^1.5 / (9√3·L·EI), b = 2 m the shorter part: 10000·2·32^1.5 / (9√3·6·200e9·8.5e-5) = 0.0022769 m, in cm
        var deflection = content.children.OfType<DiagramView>().Single(d => d.helper is ixsavo.view.min.diagrams.DeflectionDiagramHelper);
        Assert.Contains("Deflection (cm)", deflection.children.OfType<PortableLabelView>().Select(l => l.text));
        var (g, painted) = RecordingGraphics.create();
        deflection.children.OfType<DiagramPlotView>().Single().draw(g);
        // The deflection is downward, so it is negative: 0.0022769 m is 0.22769 cm.
        Assert.Contains("-0.22769 cm", painted.texts);
        // the section card in the length's family: A = 4.9e-3 m² = 49 cm², I = 8.5e-5 m⁴ = 8500 cm⁴, in four figures
        (g, painted) = RecordingGraphics.create();
        foreach (var input in content.children.OfType<GeometryCardView>().Single().children.OfType<ValueWithUnitsInputView>()) input.draw(g);
        // "49.00" holds four figures. Without the later unit change, area would stay in m².
        Assert.Contains("49.00 cm²", painted.texts);
        Assert.Contains("8500 cm⁴", painted.texts);

        settings = openSettings(HomeToolbarTests.start());
        // The stored config is read directly, so the settings are checked as kept and not only as
        // shown.
        var shown = top.userContext.fetch<config_data>("app").settings;
        Assert.Equal((7, 5), (shown.notation.value, shown.notation.precision));
        // Area was never picked; it follows length to cm².
        Assert.Equal(AreaUnits.Centimeter.key, shown.units.unitInfo(MeasurementType.area));
        Assert.Equal(new[] { "7", "5" }, texts(settings.formattingView).Take(2));
        Assert.Equal("length: cm", texts(settings.units)[0]);
    }
}
