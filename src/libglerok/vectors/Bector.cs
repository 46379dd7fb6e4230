namespace jalrofen.vectors {
	/// <summary>A vector of booleans, one for each component of a Vector (e.g. which side of a plot's arrow grid is the larger).</summary>
	public readonly struct Bector {
		readonly bool[] items;
		public Bector(params bool[] items) { this.items = items; }
	}
}
