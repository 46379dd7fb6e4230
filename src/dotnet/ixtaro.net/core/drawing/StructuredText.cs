using System.Collections;
using System.Collections.Generic;
using jalrofen.drawing;
using jalrofen.vectors;

namespace ixtaro.drawing.structuredtext
{
	/// <summary>Text for labels and equations: plain runs drawn one after another. The subclasses lay out
	/// sub- and superscripts, ratios, sums and lines of these.</summary>
	public class StructuredText : IEnumerable<string>
	{
		private readonly List<string> runs = new List<string>();
		protected Font font = Font.Default;

		public StructuredText() { }
		public StructuredText(string text) { Add(text); }

		public static StructuredText Empty => new StructuredText();
		public static StructuredText plain(string text) => new StructuredText(text);
		public static StructuredText bullet => new StructuredText("•");
		public static StructuredText alt_bullet => new StructuredText("◦");

		public string text => string.Concat(runs);
		public virtual Vector size { get; protected set; }
		public virtual double? maxWidth { get; set; }
		/// <summary>Room taken by a sign in front of a term: the sign and a space.</summary>
		protected double signSpacing => Font.measureStringToSize(Symbols.MinusSymbol + " ", font).width;

		public void Add(string run) { runs.Add(run ?? ""); size = Font.measureStringToSize(text, font); }
		/// <summary>This text with the given runs after it.</summary>
		public StructuredText concat(params string[] more) {
			var t = new StructuredText();
			foreach (var r in runs) t.Add(r);
			foreach (var r in more) if (r != null) t.Add(r);
			return t;
		}

		public virtual void draw(IGraphics g, Font font, SolidBrush brush, point bottomLeft) => g.drawText(text, font, brush, bottomLeft);

		/// <summary>Width of a term with a subscript and a superscript stacked after it.</summary>
		protected static double computeSizeWidth(double text, double subscript, double superscript) => text + System.Math.Max(subscript, superscript);
		/// <summary>The colour to draw text and rules in: the one asked for, made opaque.</summary>
		protected static color bestTextColour(color preferred) => preferred.withAlpha(1);

		public IEnumerator<string> GetEnumerator() => runs.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
