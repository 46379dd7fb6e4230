/*
 * Stores a colour as four bytes and derives new colours from it. blend mixes each channel
 * linearly, and the alpha helpers turn a 0..1 opacity into a byte. The saturation and lightness
 * methods go through hsl, change one part and rebuild the colour with fromHsl, keeping alpha. No
 * method writes the fields, and equality and hashing use all four channels.
 */
using System;

namespace jalrofen.drawing {
	/// <summary>An sRGB colour with alpha, 8 bits a channel.</summary>
	public struct color {
		public byte r, g, b, a;
		/// <summary>
		/// Each int is cast to a byte without clamping, so in the default unchecked context 256
		/// becomes 0 and 300 becomes 44.
		/// </summary>
		public color(int r, int g, int b, int a = 255) { this.r = (byte)r; this.g = (byte)g; this.b = (byte)b; this.a = (byte)a; }
		/// <summary>From 0xRRGGBBAA.</summary>
		public color(uint rgba) : this((int)(rgba >> 24) & 0xff, (int)(rgba >> 16) & 0xff, (int)(rgba >> 8) & 0xff, (int)rgba & 0xff) { }

		/// <summary>The colour as CoreGraphics draws it (a CGColor on iOS): the colour itself here.</summary>
		public color cgColor => this;

		public static color black => new color(0, 0, 0);
		public static color Black => black;
		public static color white => new color(255, 255, 255);
		public static color White => white;
		public static color red => new color(255, 0, 0);
		public static color purple => new color(128, 0, 128);
		public static color blue => new color(0, 0, 255);
		public static color clear => new color(0, 0, 0, 0);
		public static color gray_20 => new color(0x33, 0x33, 0x33);
		public static color gray_40 => new color(0x66, 0x66, 0x66);
		public static color gray_60 => new color(0x99, 0x99, 0x99);
		public static color dimgray => new color(0x69, 0x69, 0x69);
		public static color whitesmoke => new color(0xf5, 0xf5, 0xf5);
		public static color system_dark_gray => new color(0x8e, 0x8e, 0x93);
		public static color system_light_gray => new color(0xd1, 0xd1, 0xd6);

		/// <summary>
		/// Rounds to even and then clamps: mixing 0 and 255 at t 0.5 gives 127.5, which rounds to
		/// 128. A t outside 0..1 extrapolates and is then clamped.
		/// </summary>
		static byte mixByte(byte x, byte y, double t) => (byte)Math.Clamp(Math.Round(x + (y - x) * t), 0, 255);
		/// <summary>The colour a fraction t of the way from this one to c (0.5: half way).</summary>
		public color blend(color c, double t = 0.5) => new color(mixByte(r, c.r, t), mixByte(g, c.g, t), mixByte(b, c.b, t), mixByte(a, c.a, t));
		public color mix(color c, double t) => blend(c, t);
		/// <summary>
		/// The opacity is clamped to 0..1 first, so 0.5 gives 128 and 2 gives 255.
		/// </summary>
		public color withAlpha(double alpha) => new color(r, g, b, (int)Math.Round(Math.Clamp(alpha, 0, 1) * 255));
		public color at(double alpha) => withAlpha(alpha);
		public color withAlphaComponent(double alpha) => withAlpha(alpha);
		public color with(double alpha) => withAlpha(alpha);
		public color toClearColor() => withAlpha(0);
		/// <summary>
		/// Moves half way towards black, then sets alpha to a third of the original: opaque white
		/// becomes (128, 128, 128) at alpha 85.
		/// </summary>
		public color toShadowColor() => blend(black, 0.5).withAlpha(a / 255.0 / 3);
		/// <summary>Each channel kept between the bounds that min and max give it.</summary>
		public color limit(color min, color max) {
			static byte lim(byte v, byte p, byte q) => Math.Clamp(v, Math.Min(p, q), Math.Max(p, q));
			return new color(lim(r, min.r, max.r), lim(g, min.g, max.g), lim(b, min.b, max.b), lim(a, min.a, max.a));
		}
		/// <summary>
		/// A weighted sum on 0..1 that ignores alpha: white gives 1 and pure green about 0.715.
		/// </summary>
		public double luminance => (0.2126 * r + 0.7152 * g + 0.0722 * b) / 255;
		/// <summary>Black on light colours, white on dark ones.</summary>
		public color contrastingOpaqueColor() => luminance > 0.5 ? black : white;

		(double h, double s, double l) hsl {
			get {
				double R = r / 255.0, G = g / 255.0, B = b / 255.0;
				double max = Math.Max(R, Math.Max(G, B)), min = Math.Min(R, Math.Min(G, B)), l = (max + min) / 2, d = max - min;
				// Greys have no hue; returning here also avoids dividing by zero in s and h.
				if (d == 0) return (0, 0, l);
				var s = d / (1 - Math.Abs(2 * l - 1));
				// Hue is in sixths of a turn, 0..6, not degrees, so pure blue gives 4. C#'s %
				// keeps the sign, so magenta's -1 is lifted to 5 below.
				var h = max == R ? (G - B) / d % 6 : max == G ? (B - R) / d + 2 : (R - G) / d + 4;
				return (h < 0 ? h + 6 : h, s, l);
			}
		}
		/// <summary>
		/// Takes hue in hsl's 0..6 range and keeps this colour's alpha.
		/// </summary>
		color fromHsl(double h, double s, double l) {
			var c = (1 - Math.Abs(2 * l - 1)) * s;
			var x = c * (1 - Math.Abs(h % 2 - 1));
			var (R, G, B) = h < 1 ? (c, x, 0.0) : h < 2 ? (x, c, 0.0) : h < 3 ? (0.0, c, x) : h < 4 ? (0.0, x, c) : h < 5 ? (x, 0.0, c) : (c, 0.0, x);
			var m = l - c / 2;
			return new color((int)Math.Round((R + m) * 255), (int)Math.Round((G + m) * 255), (int)Math.Round((B + m) * 255), a);
		}
		public double lightness => hsl.l;
		/// <summary>Moves the saturation towards s by the weight anchor (1: all the way).</summary>
		public color setSaturation(double s, double anchor) { var c = hsl; return fromHsl(c.h, c.s + (s - c.s) * anchor, c.l); }
		/// <summary>The colour with its saturation multiplied by the factor.</summary>
		public color saturationAdjusted(double factor) { var c = hsl; return fromHsl(c.h, Math.Clamp(c.s * factor, 0, 1), c.l); }
		public color setLightness(double l, double anchor) { var c = hsl; return fromHsl(c.h, c.s, c.l + (l - c.l) * anchor); }

		/// <summary>
		/// Colours with the same RGB but a different alpha are unequal; GetHashCode combines the
		/// same four channels.
		/// </summary>
		public static bool operator ==(color x, color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
		public static bool operator !=(color x, color y) => !(x == y);
		public override bool Equals(object o) => o is color c && this == c;
		public override int GetHashCode() => HashCode.Combine(r, g, b, a);
		/// <summary>
		/// Writes lower-case hex in the uint constructor's RRGGBBAA order, so opaque red prints
		/// #ff0000ff.
		/// </summary>
		public override string ToString() => $"#{r:x2}{g:x2}{b:x2}{a:x2}";
	}
}
