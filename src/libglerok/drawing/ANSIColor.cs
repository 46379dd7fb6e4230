using System;

namespace jalrofen.drawing {
	/// <summary>A colour given by its 0-255 red, green, blue (and alpha) components, clamped to that range.</summary>
	public readonly struct ANSIColor {
		readonly color value;
		public ANSIColor(int r, int g, int b, int a = 255) { value = new color(clamp(r), clamp(g), clamp(b), clamp(a)); }

		public static ANSIColor RGB(int r, int g, int b) => new ANSIColor(r, g, b);
		public static implicit operator color(ANSIColor c) => c.value;

		static int clamp(int v) => Math.Clamp(v, 0, 255);
	}
}
