/*
 * Draws its points as one path: the first starts with Move, each later one joins with Line, and
 * all use the polyline's pen.
 */
using System.Collections.Generic;
using jalrofen.vectors;

namespace jalrofen.drawing {
	public class polyline : shape {
		public readonly List<Vector> points = new List<Vector>();
		public polyline(params Vector[] points) { add(points); }
		public void add(params Vector[] p) => points.AddRange(p);
		public override void draw(IGraphics g) {
			var p = new path { Pen = Pen };
			for (var i = 0; i < points.Count; i++) p.add(new pathpoint(points[i], i == 0 ? segment.Move : segment.Line));
			p.draw(g);
		}
	}
}
