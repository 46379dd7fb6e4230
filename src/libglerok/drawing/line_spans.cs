namespace jalrofen.drawing {
	/// <summary>Whether a band's outline is closed (rad_complete) or left open at its ends.</summary>
	public enum line_spans { rad_open, rad_complete }
}
