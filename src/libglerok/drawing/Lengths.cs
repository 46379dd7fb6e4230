namespace jalrofen.drawing {
	public static class Lengths {
		/// <summary>A length in millimetres as points (1/72 inch), the unit drawings are made in.</summary>
		public static double millimeters(this decimal mm) => (double)mm * 72 / 25.4;
	}
}
