namespace jalrofen.core.config {
	enum border_regions {
		all,
		left,
		right,
		bottom,
		bottom_right,
		center,
	}

	// The sides of a view that get a border.
	struct border {
		public readonly border_regions regions;

		public border(border_regions regions) { this.regions = regions; }
	}
}
