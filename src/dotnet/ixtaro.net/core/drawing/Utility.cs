using ixtaro.drawing.structuredtext;
using jalrofen.drawing;

namespace ixtaro.structuredtext
{
	/// <summary>Builds symbols from parts: _text joins runs and the scripts written after them; .strong makes the structured
	/// text, drawn bold.</summary>
	public static class Utility
	{
		public static symbol_text _text(params object[] parts)
		{
			var (text, script) = ("", "");
			foreach (var p in parts)
				if (p is symbol_text s) (text, script) = (text + s.text, script + s.script);
				else text += p;
			return new symbol_text(text, script);
		}

		public static symbol_text _bold(string text) => new symbol_text(text, "");

		/// <summary>The part as the subscript of the text before it (a leading "_" marks it as such).</summary>
		public static symbol_text _scripts(symbol_text script) => new symbol_text("", (script.text + script.script).TrimStart('_'));
	}

	public sealed record symbol_text(string text, string script)
	{
		public StructuredText strong => new strong_text { Text = text, Subscript = script };

		sealed class strong_text : SubscriptedText
		{
			public override void draw(IGraphics g, Font font, SolidBrush brush, point bottomLeft)
				=> base.draw(g, new Font(font.name, font.size, Font.Weight.Bold) { italic = font.italic }, brush, bottomLeft);
		}
	}
}
