using jalrofen.config;
using ixtaro.drawing.structuredtext;

namespace ixsavo.view.beam {
	internal static class text_utils {
		/// <summary>The text as the label style sets it.</summary>
		public static StructuredText parse(string text, stylesheet style) => StructuredText.plain(text);
	}
}
