namespace jalrofen.vectors {
	public static class Vectors {
	}
}
