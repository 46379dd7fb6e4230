/*
 * Declares RegionLayout, which keeps a list of rectangles and a maximum count fixed by its
 * constructor.
 */
using System.Collections.Generic;
using jalrofen.drawing;
using jalrofen.vectors;

namespace ixsavo.view.beam {
	internal class RegionLayout {
		private readonly List<rectangle> rectangles = new List<rectangle>();
		private readonly int maximumRectanglesToTrack;

		public RegionLayout(int maximumRectanglesToTrack) {
			this.maximumRectanglesToTrack = maximumRectanglesToTrack;
		}

		public void add(rectangle r) {
		}
	}
}
