/*
 * One signed term of a sum: draw writes a plus or minus symbol at the given point, then the inner
 * value signSpacing further right. Setting innerValue hands this element's maxWidth to the inner
 * value and sets size to the inner size widened by signSpacing. innerValue must therefore be set
 * before draw.
 */
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;

namespace ixtaro.drawing.structuredtext
{
	internal class SumElement : StructuredText
	{
		/// <summary>
		/// Terms are positive until isPositive is set to false; the property has no getter.
		/// </summary>
		private bool _isPositive = true;
		private StructuredText _innerValue;
		private Vector _size;

		public bool isPositive
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_isPositive = value;
			}
		}

		public StructuredText innerValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_innerValue = value;
				// maxWidth is passed on before the inner value's size is read.
				value.maxWidth = this.maxWidth;
				size = _innerValue.size + new Vector(this.signSpacing, 0);
			}
		}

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
			if (_isPositive == false) {
				g.drawText(global::ixtaro.drawing.structuredtext.Symbols.MinusSymbol, font, brush,
					new point(pt.x, pt.y));
			} else {
				g.drawText(global::ixtaro.drawing.structuredtext.Symbols.PlusSymbol, font, brush,
					new point(pt.x, pt.y));
			}

			_innerValue.draw(g, font, brush, pt + new Vector(this.signSpacing, 0));
		}
	}
}
