using Foundation;
using jalrofen.view;
using Xunit;

public class NativeViewsTests {
    [Fact]
    public void a_text_box_gets_its_native_text_field_and_hands_typed_text_to_its_handler() {
        AppStart.ensureStarted();
        var box = new PortableTextBox();
        string typed = null;
        box.Text = "W10";
        box.onValueChanged = s => typed = s;
        // The main loop run is what creates the native text field.
        MainLoop.run();

        var field = Assert.IsType<NativeIosTextBox>(box.nativeView);
        Assert.Equal("W10", field.Text);
        // Inserted text goes after "W10", and the handler gets the whole text.
        field.InsertText("x12");
        Assert.Equal("W10x12", typed);
    }
}
