/*
 * Pairs a path position with the segment command that reaches it.
 */
using jalrofen.vectors;

namespace jalrofen.drawing {
	public struct pathpoint {
		public Vector p;
		public segment cmd;
		public pathpoint(Vector p, segment cmd) { this.p = p; this.cmd = cmd; }
	}
}
