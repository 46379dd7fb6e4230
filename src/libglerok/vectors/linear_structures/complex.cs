using System;
using jalrofen.drawing;

namespace jalrofen.vectors.linear_structures {
	/// <summary>A complex number, used as a 2D direction: re along x, im along y.</summary>
	public struct complex {
		public double re, im;
		public complex(double re, double im) { this.re = re; this.im = im; }
		/// <summary>The number of the given magnitude at the given angle, in degrees.</summary>
		public static complex polar(double magnitude, double degrees) => new complex(magnitude * Math.Cos(degrees * Math.PI / 180), magnitude * Math.Sin(degrees * Math.PI / 180));
		public static complex operator *(double k, complex c) => new complex(k * c.re, k * c.im);
		public static implicit operator point(complex c) => new point(c.re, c.im);
	}
}
