using System.Linq;
using CoreGraphics;
using Foundation;
using UIKit;
using ixsavo.view.settings;
using ixtaro.numerics;
using jalrofen.app;
using jalrofen.config;
using jalrofen.view;
using Xunit;

public class SettingsTests {
    static void tap(PortableButton button) {
        var native = (NativeIosView)button.nativeView;
        NSSet at = new NSSet(new UITouch(native, new CGPoint(5, 5), new CGPoint(5, 5)));
        native.TouchesBegan(at, new UIEvent());
        native.TouchesEnded(at, new UIEvent());
        MainLoop.run();
    }

    [Fact]
    public void the_settings_screen_keeps_the_significant_figures_and_units_the_user_picks_in_the_user_context() {
        AppStart.ensureStarted();
        var user = new user_context();
        Platform.Current.UIFramework.pushp<DeflectionSettingsActivity>(user, null, default);
        MainLoop.run();
        var navigation = (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
        var settings = ((DeflectionSettingsActivity)((NativeIosController)navigation.TopViewController).portableController).view;
        var lengthUnit = LightweightUserUnitsFacade.createDefaults().unitInfo(MeasurementType.length);

        tap(settings.formattingView.children.OfType<PortableButton>().Single(b => b.text == "5"));
        tap(settings.units.children.OfType<PortableButton>().Single(b => b.text.StartsWith("length:")));

        var kept = user.fetch<config_data>("app").settings;
        Assert.Equal(5, kept.notation.precision);
        Assert.NotEqual(lengthUnit, kept.units.unitInfo(MeasurementType.length));
        Assert.Equal(5, settings.formattingView.notation.precision);
    }
}
