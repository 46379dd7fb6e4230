using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.render
{
	/// <summary>A label's text with its font and colour, moved from where it is put by origin (in ems).</summary>
	class text_settings
	{
		public readonly Font font;
		public readonly color color;
		public string text = "";
		public Vector origin;
		/// <summary>Drawn as an input the user can edit (underlined) rather than as plain text.</summary>
		public bool asInput;

		public text_settings(Font font, color color) { this.font = font; this.color = color; }

		public text_settings advancingOrigin(bool render_as_input = false, double x = 0, double y = 0) =>
			new text_settings(font, color) { text = text, asInput = render_as_input || asInput, origin = origin + new Vector(x, y) * font.size };

		/// <summary>Writes the text at the left of the box, moved by the origin; at whole points if asked.</summary>
		public void renderStringIn(Vector location, Vector size, IGraphics graphicsLayer, bool forceIntLocation = false)
		{
			if (string.IsNullOrEmpty(text)) return;
			var p = location + origin + new Vector(0, size.y);
			if (forceIntLocation) p = new Vector(System.Math.Round(p.x), System.Math.Round(p.y));
			graphicsLayer.drawString(text, font.size, p, color);
			if (asInput) graphicsLayer.drawLine(p, p + new Vector(Font.measureStringToSize(text, font).x, 0), 1, color);
		}
	}
}
