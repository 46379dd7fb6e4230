namespace jalrofen.drawing {
	/// <summary>How a path reaches its next point: a straight line, or a break (the path starts again there).</summary>
	public enum segment { Line, ArcTo_BreakBefore, Move = ArcTo_BreakBefore }
}
