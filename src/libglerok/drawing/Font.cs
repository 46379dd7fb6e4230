using System;
using jalrofen.vectors;

namespace jalrofen.drawing {
	/// <summary>A font by name and point size. Without a text engine at hand, text is measured from the
	/// size: an average advance of AVERAGE_ADVANCE em a character and a line of LINE_HEIGHT em.</summary>
	/// <summary>A text's weight and size.</summary>
	public enum FontStyle { regular, bold }
	public record struct text_format(FontStyle style, double size);

	public class Font {
		public enum Weight { Regular, Medium, Bold }
		public const string WHITESPACE_ZERO_WIDTH_PLACEHOLDER_SYMBOL = "\u200B";
		public const string UNIFORM_WHITESPACE_PLACEHOLDER_SYMBOL = "\u2007";
		const double AVERAGE_ADVANCE = 0.55, LINE_HEIGHT = 1.2, SUBSCRIPT_SCALE = 0.7;

		public string name { get; set; } = "Helvetica";
		public double size { get; set; } = 12;
		public Weight weight { get; set; }
		public bool italic { get; set; }
		public color color { get; set; } = color.black;
		public Font() { }
		public Font(string name, double size, Weight weight = Weight.Regular) { this.name = name; this.size = size; this.weight = weight; }
		public Font(string name, double size, bool bold, bool italic) : this(name, size, bold ? Weight.Bold : Weight.Regular) { this.italic = italic; }

		public static Font Default => new Font();
		/// <summary>The system face at the size.</summary>
		public static Font sys(double size) => new Font(Default.name, size);
		public static Font infoLineFont => new Font("Helvetica", 14);
		public static Font boldMenuItem => new Font("Helvetica-Bold", 17, Weight.Bold);
		public static double buttonLabel => 15;
		public static double boldSingleLineHeight => boldMenuItem.size * LINE_HEIGHT;

		public Font scale(double k) => new Font(name, size * k, weight) { italic = italic };
		public Font scale(decimal k) => scale((double)k);

		/// <summary>A font size given in one unit and turned into another.</summary>
		public readonly struct Size {
			readonly double points;
			Size(double points) { this.points = points; }
			public static Size NewPoints(double points) => new Size(points);
			/// <summary>The size in PostScript points (1/72 inch), the unit sizes are drawn in.</summary>
			public Size ToArchimedianPoints() => this;
			public double scale(decimal k) => points * (double)k;
		}
		/// <summary>The style of text drawn in this font and the colour.</summary>
		internal jalrofen.config.stylesheet style_text(color? c) => new jalrofen.config.stylesheet(this, c);
		public Font withItalic() => new Font(name, size, weight) { italic = true };
		public Font subscriptScaled => scale(SUBSCRIPT_SCALE);
		/// <summary>How much taller than the font size a line of scripted text stands.</summary>
		public double scriptHeightScale => LINE_HEIGHT;

		public static Vector measureStringToSize(string s, Font font) => new Vector((s?.Length ?? 0) * font.size * AVERAGE_ADVANCE, font.size * LINE_HEIGHT);
		public static Vector measureCharacter(char c, Font font) => measureStringToSize(c.ToString(), font);
		public static Vector measureLineSize(string s, Font font, double heightScale) { var v = measureStringToSize(s, font); return new Vector(v.x, v.y * heightScale); }
	}

	public static class FontMeasureExtensions {
		public static rectangle measureString(this string s, Font font) => new rectangle(Vector.zero, Font.measureStringToSize(s, font));
	}
}
