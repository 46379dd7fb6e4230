namespace jalrofen.drawing {
	/// <summary>Colour scales: a colour for each point of 0..1.</summary>
	public static class ColorTables {
		public static readonly color_table Grays = new color_table(color.black, color.white);

		public class color_table {
			readonly color from, to;
			public color_table(color from, color to) { this.from = from; this.to = to; }
			/// <summary>The colour at t (0: the first, 1: the last).</summary>
			public color this[double t] => from.blend(to, t);
			/// <summary>c mixed with the scale's colour at intensity (1 leaves c as it is).</summary>
			public color mix(color c, double intensity) => this[intensity].blend(c, intensity);
		}
	}

	public static class ColorSchemes {
		/// <summary>The colour, or fallback where it is clear (no colour set).</summary>
		public static color nameScheme(this color c, color fallback) => c.a == 0 ? fallback : c;
	}
}
