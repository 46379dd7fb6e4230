using System.Linq;
using Foundation;
using UIKit;
using ixsavo.view.components;
using ixsavo.view.controllers;
using ixsavo.view.design.editor;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.view;
using Xunit;

public class BeamPaletteTests {
    /// <summary>
    /// A bare screen holding only the palette, sized 350 × 900 in LayoutSubviews, so the frames of
    /// the bar and the cards below it can be asserted exactly.
    /// </summary>
    class Screen : APortableView {
        public readonly TemplateBeamView palette = new TemplateBeamView(new InputFocusController());
        public override void create() => addSubview(palette);
        public override void LayoutSubviews() => palette.frame = new rectangle(0, 0, 350, 900);
    }

    class ScreenController : PortableController<Screen> {
        /// <summary>
        /// The palette is styled with the screen's user context and wired only after the base setup
        /// has run.
        /// </summary>
        public override void initView() { base.initView(); view.palette.styleApp(userContext); view.palette.wireEvents(); }
    }

    /// The frame designer's beam palette in a 350 × 900 side panel: its bar on top names the frame around it, its cards below.
    [Fact]
    public void the_beam_palette_lays_out_its_bar_and_cards_and_names_the_frame_it_is_in() {
        AppStart.ensureStarted();
        Platform.Current.UIFramework.pushp<ScreenController>(new user_context(), null, default);
        MainLoop.run();
        var navigation = (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController;
        var palette = ((ScreenController)((NativeIosController)navigation.TopViewController).portableController).view.palette;

        // The second item of the props becomes the bar's title. The main loop runs again so the
        // new props are laid out before the frames are read.
        palette.receiveProps(("Frame", "Portal frame beams", "Done"));
        MainLoop.run();

        var bar = palette.children.OfType<SimpleNavigationTopToolbar>().Single();
        Assert.Equal(new rectangle(0, 0, 350, 44), bar.frame);
        Assert.Equal("Portal frame beams", bar.title);
        var cards = palette.children.OfType<PaletteContentScrollView>().Single();
        // The cards take the rest of the panel under the 44-point bar: 900 − 44 = 856.
        Assert.Equal(new rectangle(0, 44, 350, 856), cards.frame);
        Assert.Equal(4, cards.children.Length);
        Assert.True(cards.contentSize.height > 0);
    }
}
