using System;

namespace jalrofen.drawing {
	/// <summary>A colour by hue, lightness and saturation, given relative to the app's scale of degrees.</summary>
	public readonly struct hlsl {
		readonly double hue, light, saturation;

		public hlsl(relative r) { hue = 0; light = r.lightness; saturation = r.saturation; }

		/// <summary>This lightness and saturation at the hue of light of the given wavelength (380-700 nm).</summary>
		public color nanometers(double wavelength) => fromHsl(hueOf(wavelength), saturation, light);

		static readonly (double nm, double hue)[] spectrum = { (400, 270), (450, 240), (475, 180), (510, 120), (570, 60), (590, 30), (620, 0) };

		static double hueOf(double nm) {
			if (nm <= spectrum[0].nm) return spectrum[0].hue;
			for (var i = 1; i < spectrum.Length; i++)
				if (nm <= spectrum[i].nm)
					return spectrum[i - 1].hue + (nm - spectrum[i - 1].nm) / (spectrum[i].nm - spectrum[i - 1].nm) * (spectrum[i].hue - spectrum[i - 1].hue);
			return 0;
		}

		public static implicit operator color(hlsl c) => fromHsl(c.hue, c.saturation, c.light);

		static color fromHsl(double h, double s, double l) {
			double f(int n) { var k = (n + h / 30) % 12; return l - s * Math.Min(l, 1 - l) * Math.Max(-1, Math.Min(Math.Min(k - 3, 9 - k), 1)); }
			return new color((int)Math.Round(f(0) * 255), (int)Math.Round(f(8) * 255), (int)Math.Round(f(4) * 255));
		}

		/// <summary>Lightness in degrees (quarters from black to white) and saturation.</summary>
		public readonly struct relative {
			public readonly double lightness, saturation;
			relative(double lightness, double saturation) { this.lightness = lightness; this.saturation = saturation; }

			public static relative SecondDegree => new relative(0.5, 0);
			public static relative ThirdDegree => new relative(0.75, 0);
			public static relative Achromatic => new relative(0, 0);
			public static relative FullSaturation => new relative(0, 1);

			/// <summary>The lightness of degree with the saturation of chroma.</summary>
			public static relative hscale_positive(relative degree, relative chroma) => new relative(degree.lightness, chroma.saturation);
		}
	}
}
