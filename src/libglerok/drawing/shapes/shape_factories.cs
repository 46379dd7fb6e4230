namespace jalrofen.drawing.shapes {
	public static class shape_factories {
	}
}
