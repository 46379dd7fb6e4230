/*
 * Structured text made of a base string with an optional subscript and superscript. Each setter
 * stores its string, measures it (the base with font, the scripts with font.subscriptScaled) and
 * recomputes size. The subscript and superscript setters also fix their offset from the base's
 * bottom-left, using the base size measured at that moment. Text should therefore be set before
 * Subscript and Superscript, because setting Text later does not move the script offsets. draw
 * writes the superscript, then the base, then the subscript.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;

namespace ixtaro.drawing.structuredtext
{
	internal class SubscriptedText : StructuredText
	{
		private const double subscript_offset_y = 0.9;
		private const double subscript_scaling = 0.7;
		private const double lineMultiplier = 1.2;

		public String Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_text = value;
				textSize = Font.measureStringToSize(value, font);
				// Width comes from computeSizeWidth over the three measured widths. Height is the
				// larger of the base height and the subscript height plus the superscript's y
				// offset, which the Superscript setter makes negative for positive heights.
				size = new Vector(computeSizeWidth(textSize.width, subscriptSize.width, superscriptSize.width), Math.Max(textSize.height, subscriptSize.height + relativeSuperscriptLocation.y));
			}
		}

		public String Subscript
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_subscript = value;
				subscriptSize = Font.measureStringToSize(value, font.subscriptScaled);
				size = new Vector(computeSizeWidth(textSize.width, subscriptSize.width, superscriptSize.width), Math.Max(textSize.height, subscriptSize.height + relativeSuperscriptLocation.y));
				// The subscript starts at the base's right edge and 0.9 of the base height along
				// y; a 40 by 20 base gives the offset (40, 18).
				relativeSubscriptLocation = new Vector(textSize.width, textSize.height * 0.9f);
			}
		}

		public String Superscript
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_superscript = value;
				superscriptSize = Font.measureStringToSize(value, font.subscriptScaled);
				size = new Vector(computeSizeWidth(textSize.width, subscriptSize.width, superscriptSize.width), Math.Max(textSize.height, subscriptSize.height + relativeSuperscriptLocation.y));
				// The superscript also starts at the base's right edge, shifted by the larger of
				// its own height and 0.3 of the subscript height. Heights 8 and 10 give y =
				// min(-8, -3) = -8.
				relativeSuperscriptLocation = new Vector(textSize.width, Math.Min(-superscriptSize.height, subscriptSize.height * -0.30000001192092896));
			}
		}

		private Vector _size;

		public override Vector size {
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected set {
				_size = value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return _size;
			}
		}

		private string _text;
		private string _subscript;
		private string _superscript;

		private Vector textSize;
		private Vector subscriptSize;
		private Vector superscriptSize;

		private Vector _relativeSubscriptLocation;
		private Vector _relativeSuperscriptLocation;

		private Vector relativeSubscriptLocation { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				_relativeSubscriptLocation = value;
			}
			get {
				return _relativeSubscriptLocation;
			}
		}

		private Vector relativeSuperscriptLocation { 
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				_relativeSuperscriptLocation = value;
			}
			get {
				return _relativeSuperscriptLocation;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SubscriptedText()
		{
		}

		/// <summary>
		/// Going through the Text setter fills textSize and size as well as the text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SubscriptedText(string text)
		{
			Text = text;
		}

		/// <summary>
		/// Each script is drawn only when non-null and non-empty, in the passed font's
		/// subscriptScaled variant at bottomLeft plus its stored offset. The base is always drawn.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void draw(IGraphics g, Font font, SolidBrush brush, point bottomLeft)
		{
			if (_superscript != null && _superscript != "") {
				g.drawText(
					_superscript,
					font.subscriptScaled,
					brush,
					point.mk(
						bottomLeft.x + relativeSuperscriptLocation.x, 
						bottomLeft.y + relativeSuperscriptLocation.y)
				);
			}
			g.drawText(_text, font, brush, bottomLeft);
			if (_subscript != null && _subscript != "") {
				g.drawText(
					_subscript,
					font.subscriptScaled,
					brush,
					point.mk(
						bottomLeft.x + relativeSubscriptLocation.x, 
						bottomLeft.y + relativeSubscriptLocation.y)
				);
			}
		}
	}
}
