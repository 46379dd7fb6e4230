/*
 * Lays out a list of structured elements as rows, each row lineHeight further along y than the
 * previous one and shifted right past a sign column. maxWidth is pushed down to directly nested
 * SumArray elements, both when it is set and again on every draw, so nested arrays share the outer
 * width. draw also marks a leading SumElement as positive before drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;
using ixtaro.numerics;

namespace ixtaro.drawing.structuredtext
{
	internal class SumArray : StructuredText
	{
		public List<StructuredText> elements = new List<StructuredText>();

		private Vector signSpacing;
		private double lineHeight;
		private Vector _size;

		public override Vector size {
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected set {
				_size = value;
			}
			get {
				return _size;
			}
		}

		private double? _maxWidth;
		/// <summary>
		/// Both widths are measured once per instance from a space in Font.infoLineFont: the
		/// padding is one space wide and the indent three.
		/// </summary>
		private readonly double paddingBetweenSigns = Font.measureCharacter(' ', Font.infoLineFont).width;
		private readonly double indent = Font.measureCharacter(' ', Font.infoLineFont).width * 3.0;

		public override double? maxWidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_maxWidth = value;
				var nestedElements = elements;
				var i = 0;
				// Only direct children are visited; deeper SumArray levels are reached because
				// each nested maxWidth setter repeats this loop.
				while (i < nestedElements.Count)
				{
					try
					{
						if (nestedElements[i] is SumArray)
						{
							(nestedElements[i] as SumArray).maxWidth = value;
						}
					}
					catch (InvalidOperationException e)
					{
						// An InvalidOperationException from a nested setter is rethrown as a new
						// one, with the original kept as its inner exception.
						throw new InvalidOperationException("</>", e);
					}
					i++;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void draw(IGraphics g, Font font, SolidBrush brush, point bottomLeft)
		{
			// With no maxWidth set, nested arrays receive 0.
			var lineWidth = _maxWidth ?? 0;
			var lineHeight = this.lineHeight;
			// The sign column is the indent plus the minus symbol's width in the draw font plus
			// the padding. With a space width of 4 and a minus width of 6 this is 12 + 6 + 4 = 22,
			// so rows start 32 right of bottomLeft.
			var signWidth = indent +
						   g.measureText(global::ixtaro.drawing.structuredtext.Symbols.MinusSymbol, font).size.width +
						   paddingBetweenSigns;
			Vector verticalTranslate = new Vector(signWidth + 10, lineHeight / 2);

			// Only a SumElement in first place is changed. The write stays on the element, so a
			// leading term shows a plus even if it was set negative.
			var firstElement = elements.Count > 0 ? elements[0] as SumElement : null;
			if (firstElement != null) {
				firstElement.isPositive = true;
			}
			foreach (var element in elements) {
				if (element is SumArray) {
					(element as SumArray).maxWidth = lineWidth;
				}
			}

			// Each row is drawn at the shifted point, then bottomLeft moves by lineHeight for the
			// next row.
			foreach (var element in elements) {
				element.draw(g, font, brush, point.mk(bottomLeft.x + verticalTranslate.x, bottomLeft.y + verticalTranslate.y));
				bottomLeft = point.mk(bottomLeft.x, bottomLeft.y + lineHeight);
			}
		}
	}
}
