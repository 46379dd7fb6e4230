using System;
using jalrofen.vectors;

namespace jalrofen.drawing {
	/// <summary>An axis-aligned rectangle in screen coordinates (y grows downwards).</summary>
	public struct rectangle {
		public point origin;
		public Vector size;
		public rectangle(double x, double y, double width, double height) { origin = new point(x, y); size = new Vector(width, height); }
		/// <summary>A rectangle given in exact (decimal) drawing units, taken at the scale (whole numbers take the constructor above).</summary>
		public rectangle(decimal x, decimal y, decimal width, decimal height, double scale = 1) : this(scale * (double)x, scale * (double)y, scale * (double)width, scale * (double)height) { }
		public rectangle(Vector origin, Vector size) { this.origin = origin; this.size = size; }
		public rectangle(Vector size) : this(Vector.zero, size) { }

		public static rectangle Empty => new rectangle(0, 0, 0, 0);

		public double x { get => origin.x; set => origin.x = value; }
		public double y { get => origin.y; set => origin.y = value; }
		public double width { get => size.x; set => size.x = value; }
		public double height { get => size.y; set => size.y = value; }
		public Vector Size => size;
		public Vector GetSize() => size;
		public Vector dimensions => size;
		public double left => x;
		public double top => y;
		public double right => x + width;
		public double bottom => y + height;
		public double x2 => right;
		public double y2 => bottom;
		public double min_y => y;
		public double W => width;
		public double H => height;
		public point topLeft => origin;
		public point min => origin;
		public point top_right => new point(right, y);
		public point bottom_left => new point(x, bottom);
		public point bottom_right => new point(right, bottom);
		public point bottomRight => bottom_right;
		public point lowerLeft => new point(x, bottom);
		/// <summary>Moving the center keeps the size.</summary>
		public point center { get => new point(x + width / 2, y + height / 2); set { origin = new point(value.x - width / 2, value.y - height / 2); } }
		public point Center => center;
		public point mid => center;
		public (double, double, double, double) xywh => (x, y, width, height);

		public rectangle initWithOriginSize(Vector origin, Vector size) => new rectangle(origin, size);
		public rectangle initWithXYAndWH(double x, double y, double w, double h) => new rectangle(x, y, w, h);

		public bool contains(point p) => p.x >= x && p.x <= right && p.y >= y && p.y <= bottom;
		public bool contains(rectangle r) => r.x >= x && r.right <= right && r.y >= y && r.bottom <= bottom;

		public rectangle offsetBy(Vector d) => new rectangle(origin + d, size);
		public rectangle translate(Vector d) => offsetBy(d);
		public rectangle inset(double dx, double dy) => new rectangle(x + dx, y + dy, width - 2 * dx, height - 2 * dy);
		public rectangle insetBy(double dx, double dy) => inset(dx, dy);
		public rectangle outset(double d) => inset(-d, -d);
		public rectangle deflatedBy(double d) => inset(d, d);
		public rectangle withSize(double w, double h) => new rectangle(x, y, w, h);
		public rectangle withWidth(double w) => withSize(w, height);
		public rectangle withHeight(double height) => withSize(width, height);
		public rectangle withPosition(double x, double y) => new rectangle(x, y, width, height);
		public rectangle withY(double y, double height) => new rectangle(x, y, width, height);
		/// <summary>The strip of height h along the top edge.</summary>
		public rectangle atTopEdge(double h) => withHeight(h);
		/// <summary>The same size, moved up or down so that its bottom edge is at y.</summary>
		public rectangle atBottomEdge(double y) => withPosition(x, y - height);
		/// <summary>The same size, moved up or down so that its centre is at y.</summary>
		public rectangle withCenter(double y) => withPosition(x, y - height / 2);
		/// <summary>Less the amount on every side.</summary>
		public rectangle inset(double outerEdgeInset) => inset(outerEdgeInset, outerEdgeInset);
		/// <summary>Less the amount on one side.</summary>
		public rectangle inset(DockDirection side, double amount) => side switch {
			DockDirection.left => new rectangle(x + amount, y, width - amount, height),
			DockDirection.right => new rectangle(x, y, width - amount, height),
			DockDirection.top => new rectangle(x, y + amount, width, height - amount),
			_ => new rectangle(x, y, width, height - amount),
		};
		public rectangle Outset(double left, double top, double right, double bottom) => new rectangle(x - left, y - top, width + left + right, height + top + bottom);

		/// <summary>Insets given as fractions of the width (il, ir) and height (it, ib).</summary>
		public rectangle forSubRows(double il, double ir, double it, double ib) => new rectangle(x + il * width, y + it * height, width * (1 - il - ir), height * (1 - it - ib));
		public T mapWith<T>(Func<rectangle, T> f) => f(this);

		/// <summary>Cuts a strip of width w off the left; rest is what remains.</summary>
		// (the cut piece is taken before the rest is stored: callers write `frame.cutLeft(out frame, w)`)
		public rectangle cutLeft(out rectangle rest, double w) { var cut = new rectangle(x, y, w, height); rest = new rectangle(x + w, y, width - w, height); return cut; }
		public rectangle cutRight(out rectangle rest, double w) { var cut = new rectangle(right - w, y, w, height); rest = new rectangle(x, y, width - w, height); return cut; }
		public rectangle cutTop(out rectangle rest, double h) { var cut = new rectangle(x, y, width, h); rest = new rectangle(x, y + h, width, height - h); return cut; }
		public rectangle cutBottom(out rectangle rest, double h) { var cut = new rectangle(x, bottom - h, width, h); rest = new rectangle(x, y, width, height - h); return cut; }

		public static bool operator ==(rectangle a, rectangle b) => a.origin == b.origin && a.size == b.size;
		public static bool operator !=(rectangle a, rectangle b) => !(a == b);
		public override bool Equals(object o) => o is rectangle r && this == r;
		public override int GetHashCode() => HashCode.Combine(origin, size);
		public override string ToString() => $"[{x}, {y}, {width}, {height}]";
	}
}
