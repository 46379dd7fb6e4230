using jalrofen.vectors;

namespace jalrofen.drawing {
	/// <summary>How a line is stroked: colour, width, dashes, caps and opacity.</summary>
	public record Pen {
		public color color { get; set; } = color.black;
		public double Width { get; set; } = 1;
		public line_style style { get; set; }
		public double[] dash { get; set; }
		public line_caps cap { get; set; }
		public color fill_color { get; set; } = color.clear;
		/// <summary>Opacity from 0 to 1, applied over the colour's own alpha.</summary>
		public double alpha { get; set; } = 1;

		public Pen() { }
		public Pen(color color, double width, line_style style = line_style.solid, double[] dash = null) {
			this.color = color; Width = width; this.style = style; this.dash = dash ?? (style == line_style.dashed ? new[] { 4.0, 4.0 } : null);
		}

		public float line_width { get => (float)Width; set => Width = value; }
		public double width { get => Width; set => Width = value; }
		public double thickness { get => Width; set => Width = value; }
		public double weight { get => Width; set => Width = value; }
		public color stroke { get => color; set => color = value; }
		public color stroke_color { get => color; set => color = value; }

		public static Vector Origin() => Vector.zero;
		/// <summary>Makes this pen the graphics' stroke.</summary>
		public void Begin(IGraphics g) { g.setStrokeColor(color.withAlpha(color.a / 255.0 * alpha)); g.setLineWidth(Width); }
		public Pen withLineWidth(double w) => this with { Width = w };
		/// <summary>The pen that make makes from this one.</summary>
		public Pen @using(System.Func<Pen, Pen> make) => make(this);
		public Pen withLineWidths(double w) => withLineWidth(w);
		public Pen withLineCap(line_caps c) => this with { cap = c };
		public Pen withCaps(line_caps c) => withLineCap(c);
		/// <summary>This pen with the given dash pattern (null: solid).</summary>
		public Pen withComplexStrokeStyle(double[] dashes) => this with { dash = dashes };
		/// <summary>alpha on the 0-255 scale.</summary>
		public Pen withAlpha(double a) => this with { alpha = a / 255 };
	}
}
