/*
 * Draws a fraction: a numerator centred above a horizontal rule and a denominator centred below
 * it. Setting Numerator or Denominator stores the child and its size, then recomputes size. The
 * width is the wider child; the height is the larger of a placeholder line height and twice the
 * taller child, plus 4. Both children must be set before draw, which calls draw on each.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;
using ixtaro.numerics;

namespace ixtaro.drawing.structuredtext
{
	internal class SubscriptedTextRatio : StructuredText
	{
		private StructuredText numerator;
		private StructuredText denominator;
		private Vector size1;
		private Vector size2;
		private Vector _size;

		public StructuredText Numerator
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				numerator = value;
				size1 = value.size;
				// For example, children of 30×10 and 50×12 give width 50 and height max(line
				// height, 24) + 4.
				size = new Vector(Math.Max(size1.x, size2.x), Math.Max(Font.measureLineSize
					(
						Font.WHITESPACE_ZERO_WIDTH_PLACEHOLDER_SYMBOL,
						font.subscriptScaled,
						font.scriptHeightScale)
					.height, 2 * Math.Max(size1.y, size2.y)) + 4);
			}
		}

		public StructuredText Denominator
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				denominator = value;
				size2 = value.size;
				size = new Vector(Math.Max(size1.x, size2.x), Math.Max(Font.measureLineSize
					(
						Font.WHITESPACE_ZERO_WIDTH_PLACEHOLDER_SYMBOL,
						font.subscriptScaled, font.scriptHeightScale
					)
					.height, 2 * Math.Max(size1.y, size2.y)) + 4);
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
			// Each child is centred across the full width, so a 30-wide numerator in a 50-wide
			// fraction starts 10 in. The numerator sits 2 before the middle, and the denominator 2
			// plus its own height after it.
			numerator.draw(g, font, brush, point.mk(
				pt.x + (size.x - size1.x) / 2,
				pt.y + size.y / 2 - 2));
			denominator.draw(g, font, brush, point.mk(
				pt.x + (size.x - size2.x) / 2,
				pt.y + size.y / 2 + 2 + size2.y));
			// The rule's y is truncated to an int, so a middle at 14.5 is drawn at 14.
			g.drawLine(point.mk(
				pt.x,
				(int) (pt.y + (size.y / 2))),
				point.mk(
					pt.x + size.x,
					(int) (pt.y + (size.y / 2))), 1,
				bestTextColour(Elvazo.ViewResources.Colors.CompassColor_Stroke));
		}
	}
}
