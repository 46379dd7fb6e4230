using System.Collections.Generic;
using jalrofen.drawing;

namespace jalrofen.config {
// What the beam canvas' labels read from their style: its font in each face, a bigger variant, the pen of their lines.
partial struct stylesheet
{
	public Font font => Font ?? Font.Default;
	public Dictionary<global::ixsavo.view.beam.fonts, Font> fonts => new Dictionary<global::ixsavo.view.beam.fonts, Font> {
		[global::ixsavo.view.beam.fonts.regular] = font,
		[global::ixsavo.view.beam.fonts.italic] = font.withItalic(),
		[global::ixsavo.view.beam.fonts.bold] = new Font(font.name, font.size, Font.Weight.Bold),
	};
	public stylesheet big => this.extend(new stylesheet { Font = font.scale(1.25) });
	public Pen getPen() => new Pen(ForegroundColor ?? jalrofen.drawing.color.black, 1);

	public static bool operator ==(stylesheet a, stylesheet b) => a.styleId == b.styleId && a.Font == b.Font && a.ForegroundColor == b.ForegroundColor && a.BackgroundColor == b.BackgroundColor;
	public static bool operator !=(stylesheet a, stylesheet b) => !(a == b);
}
}
