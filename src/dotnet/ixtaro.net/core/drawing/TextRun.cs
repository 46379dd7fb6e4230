/*
 * Draws its elements one below another, each further along y from pt. The line height is the
 * placeholder symbol's measured height times font.scriptHeightScale.
 */
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;
using ixtaro.numerics;

namespace ixtaro.drawing.structuredtext
{
	internal class TextRun : StructuredText
	{
		private Vector _size;

		public StructuredText[] elements;

		public override Vector size {
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected set {
				_size = value;
			}
			get {
				return _size;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void draw(IGraphics g, Font font, SolidBrush brush, point pt)
		{
			var character = font.scriptHeightScale * ((double) Font.UNIFORM_WHITESPACE_PLACEHOLDER_SYMBOL.measureString(font).size.height);
			var lineHeight = character;
			var index = 0;
			foreach(var element in elements) {
				// The offset is truncated from index × lineHeight rather than adding a truncated
				// step: with height 13.5 rows land at 0, 13 and 27 instead of 0, 13 and 26.
				var lineOffset = (int) (index * lineHeight);
				element.draw(g, font, brush, point.mk(pt.x, pt.y + lineOffset));
				index++;
			}
		}
	}
}
