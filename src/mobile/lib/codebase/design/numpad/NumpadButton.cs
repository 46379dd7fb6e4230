using jalrofen.app;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.view.numpad;
using ixsavo.view.style;

namespace ixsavo.view.design.numpad
{
internal class NumpadButton : LabelButtonUIViewEx
{
    public Digit? DigitValue;

    public NumpadButton(string caption, Digit? digitValue, (stylesheet highlighted, stylesheet unHighlighted) styles) : base(caption: caption, styles: styles, ss: devices.main.styles)
	{
		double radius = NumpadLayout.NumpadButtonPadding;

		this.explicitPaddedHeightThroughStylesheetVersion = radius;
		this.explicitPaddedWidthThroughStylesheetVersion = radius;
	    DigitValue = digitValue;
	}

	protected override void drawBackgroundHandler(IGraphics g)
	{
		this.style.background_style.draw_background(a_graphics: g, a_frame: this.get_current_frame());
	}
}
}
