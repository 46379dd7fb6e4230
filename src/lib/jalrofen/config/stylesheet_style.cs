/*
 * Keeps a style as optional values and merges styles: extend lays one style over another, taking
 * each field from the upper style unless that field is null. The long constructor builds its
 * arguments into a style and extends baseStyle, or the all-null default, with it. The alias
 * properties forward to ForegroundColor, BackgroundColor and Border.
 */
using jalrofen.drawing;
using jalrofen.vectors;

namespace jalrofen.config {
partial struct stylesheet
{
	public string styleId;
	public double? outset;

	public stylesheet(string styleId) : this() { this.styleId = styleId; }

	// Values not given come from baseStyle. Shadows and animation are drawn by the views, not kept here.
	public stylesheet(color? color = null, color? backgroundColor = null, double? borderWidth = null, color? borderColor = null, double? outset = null,
		double? shadowRadius = null, color? shadowColor = null, Vector? shadowOffset = null, double? animationDuration = null,
		double? cornerRadius = null, double? alpha = null, stylesheet? baseStyle = null) : this()
	{
		// alpha only takes effect together with a colour, so alpha 0.5 on an opaque colour gives
		// alpha 128, and without a colour it is dropped. borderColor must be set before
		// borderWidth, because a null colour clears Border and the other order would lose the
		// width.
		this = (baseStyle ?? default).extend(new stylesheet {
			ForegroundColor = alpha is double a && color is color c ? c.withAlpha(a) : color,
			BackgroundColor = backgroundColor,
			outset = outset,
			cornerRadius = cornerRadius,
			borderColor = borderColor,
			borderWidth = borderWidth,
		});
	}

	public stylesheet(Font font, color? color, color? backgroundColor = null) : this()
	{
		Font = font;
		ForegroundColor = color;
		BackgroundColor = backgroundColor;
	}

	public static stylesheet Default => default;

	public color? backgroundColor { get => BackgroundColor; set => BackgroundColor = value; }
	public color? color { get => ForegroundColor; set => ForegroundColor = value; }
	public color? foreColor { get => ForegroundColor; set => ForegroundColor = value; }
	public color? foreground { get => ForegroundColor; set => ForegroundColor = value; }
	public color? borderColor {
		get => Border?.color;
		// A null colour removes the whole pen, its width included.
		set => Border = value is color c ? (Border ?? new Pen()) with { color = c } : null;
	}
	public double? borderWidth {
		get => Border?.Width;
		// A null width leaves Border untouched; a width with no pen yet starts from a new default
		// Pen.
		set => Border = value is double w ? (Border ?? new Pen()) with { Width = w } : Border;
	}

	// This style with the values that `over` sets put over it.
	public stylesheet extend(stylesheet over) => new stylesheet {
		styleId = over.styleId ?? styleId,
		BackgroundColor = over.BackgroundColor ?? BackgroundColor,
		ForegroundColor = over.ForegroundColor ?? ForegroundColor,
		SoftForegroundColor = over.SoftForegroundColor ?? SoftForegroundColor,
		Font = over.Font ?? Font,
		Border = over.Border ?? Border,
		cornerRadius = over.cornerRadius ?? cornerRadius,
		outset = over.outset ?? outset,
	};
}
}
