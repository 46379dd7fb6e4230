namespace jalrofen.drawing {
	/// <summary>How DrawWord places a word at its point: centred on it, or starting there, cut to fit.</summary>
	public enum Word { Trim, Centered }
}
