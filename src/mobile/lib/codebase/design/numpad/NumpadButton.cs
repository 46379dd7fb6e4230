/*
 * One numpad key: a button with an optional digit and a layout tag, sized square and painted as a
 * rounded rectangle in its current style.
 */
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
    /// <summary>The key's name in the numpad's layout.</summary>
    public string tag;

    public NumpadButton(string caption, Digit? digitValue, (stylesheet highlighted, stylesheet unHighlighted) styles) : base(caption: caption)
	{
		double radius = NumpadLayout.NumpadButtonPadding;
		(HighlightedStyle, NormalStyle) = styles;

		// radius is used for both sides, so each key starts as a 72-by-72 square.
		this.height = radius;
		this.width = radius;
	    DigitValue = digitValue;
	}

	protected override void drawBackgroundHandler(IGraphics g)
	{
		g.fill_round_rectangle(this.bounds, CurrentStyle.cornerRadius ?? 0, CurrentStyle.backgroundColor ?? Background);
	}
}
}
