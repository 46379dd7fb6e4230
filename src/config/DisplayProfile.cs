namespace ixsavo.config
{
	/// <summary>The display the drawings' sizes were designed for.</summary>
	static class DisplayProfile
	{
		/// <summary>The width of the drawing the plot fonts were sized on; sizes scale with designWidth_mm over it.</summary>
		public const decimal designWidth_mm = 639.3543828015286m;

		/// <summary>The sections a force's wall is drawn in.</summary>
		public const int forceScale = 8;
	}
}
