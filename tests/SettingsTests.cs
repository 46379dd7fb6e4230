using System;
using System.IO;
using System.Linq;
using UIKit;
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
    static string kept => Path.Combine(Platform.Current.configuration.appDataPath, Platform.Current.configuration.persistencePathPrefix, "settings.json");
    readonly string before;

    public SettingsTests() {
        AppStart.ensureStarted();
        before = File.Exists(kept) ? File.ReadAllText(kept) : null;
    }

    /// The settings as they were; the app started again on them.
    public void Dispose() {
        if (before == null) File.Delete(kept); else File.WriteAllText(kept, before);
        HomeToolbarTests.start();
    }

    static SettingsView openSettings(DesignListView home) {
        var toolbar = home.children.OfType<HomeTopLeftToolbar>().Single();
        Finger.tap(toolbar.children.OfType<RoundButtonUIViewEx>().Single(b => b != toolbar.openFileButton));
        return top.view;
    }

    static PortableButton button(PortableGroupView view, string text) => view.children.OfType<PortableButton>().First(b => b.text == text);
    static string[] texts(PortableGroupView view) => view.children.OfType<PortableButton>().Select(b => b.text).ToArray();

    [Fact]
    public void settings_opened_from_home_keep_the_number_format_and_units_picked_after_the_app_is_started_again() {
        File.Delete(kept);
        var settings = openSettings(HomeToolbarTests.start());
        Assert.Equal(new[] { "6", "4" }, texts(settings.formattingView).Take(2)); // the threshold and figures the app starts with

        Finger.tap(button(settings.formattingView, "5"));
        Finger.tap(button(settings.formattingView, "6")); // the threshold, first: it moves on to 7
        Finger.tap(button(settings.units, "length: m"));

        // the quantities made of lengths follow the length unit
        Assert.Equal(new[] { "length: cm", "area: cm²", "volume: cm3", "inertia: cm⁴", "length6: cm⁶", "force: N" }, texts(settings.units).Take(6));

        settings = openSettings(HomeToolbarTests.start());
        var shown = top.userContext.fetch<config_data>("app").settings;
        Assert.Equal((7, 5), (shown.notation.value, shown.notation.precision));
        Assert.Equal(AreaUnits.Centimeter.key, shown.units.unitInfo(MeasurementType.area));
        Assert.Equal(new[] { "7", "5" }, texts(settings.formattingView).Take(2));
        Assert.Equal("length: cm", texts(settings.units)[0]);
    }
}
