using System.Collections.Generic;

namespace jalrofen.drawing {
	/// <summary>Points joined by lines, broken where a point says so.</summary>
	public class path : shape {
		public readonly List<pathpoint> points = new List<pathpoint>();
		public path() { }
		/// <summary>A path of separate line segments.</summary>
		public path(IEnumerable<(point a, point b)> segments) {
			foreach (var (a, b) in segments) add(new pathpoint(a, segment.Move), new pathpoint(b, segment.Line));
		}
		public void add(params pathpoint[] p) => points.AddRange(p);
		/// <summary>Sets up the graphics' stroke from the path's pen.</summary>
		public void Begin(IGraphics g) => Pen.Begin(g);
		public void append_segments(IGraphics g) => g.strokePath(Pen, this);
		public override void draw(IGraphics g) { Begin(g); append_segments(g); }
	}
}
