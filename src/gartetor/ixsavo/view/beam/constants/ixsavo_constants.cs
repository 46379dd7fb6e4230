namespace beamer.common.render
{
	/// <summary>Screen measures of the beam canvas, in points.</summary>
	static class ixsavo_constants
	{
		/// <summary>Space kept free at the canvas' edges.</summary>
		public const double MARGIN = 8;
		/// <summary>Height of a distributed load's arrows before it is scaled to its magnitude.</summary>
		public const double SCREEN_INITIAL_WIDTH = 24;
		/// <summary>Height of a large (selected) label's text.</summary>
		public const double LARGE_LABEL_HEIGHT = 17;
	}
}
