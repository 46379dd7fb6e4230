namespace jalrofen.drawing {
	/// <summary>What a dimension line ends in.</summary>
	public enum MarkerHead { none, arrow }
}
