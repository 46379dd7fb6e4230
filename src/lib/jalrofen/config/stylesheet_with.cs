using System;
using jalrofen.drawing;

namespace jalrofen.config {
partial struct stylesheet
{
	/// <summary>This style with its font made by fontOfConfiguration and its background by bkgdColorOfState (given no state: the normal one).</summary>
	public stylesheet with(Func<Font, Font> fontOfConfiguration = null, Func<object, color> bkgdColorOfState = null)
	{
		var s = this;
		if (fontOfConfiguration != null) s.Font = fontOfConfiguration(Font ?? jalrofen.drawing.Font.Default);
		if (bkgdColorOfState != null) s.BackgroundColor = bkgdColorOfState(null);
		return s;
	}
}

/// <summary>Font weights by name.</summary>
enum NumericWeight { Regular, Medium, Semibold, Bold }

static class FontWeights
{
	public static Font withSize(this Font font, double size) => new Font(font.name, size, font.weight) { italic = font.italic };
	public static Font withWeight(this Font font, NumericWeight weight) => new Font(font.name, font.size, weight switch { NumericWeight.Regular => Font.Weight.Regular, NumericWeight.Medium => Font.Weight.Medium, _ => Font.Weight.Bold }) { italic = font.italic };
}
}
