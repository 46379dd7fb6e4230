namespace ixsavo.view.style
{
	/// <summary>The sizes of a length ruler: its ticks, its labels and the room between them and the beam.</summary>
	static class LengthRulerStyles
	{
		public const double rulerTickHeight = 6;
		public const double rulerLabelHeight = 22;
		public const double lengthTicksBeamPadding = 4;
		public const double lineWidth = 1;
		public const double additionalLabelPaddingForRuler = 4;
		public const double betweenBeamAndRulerLabelPadding = 6;
		public const double labelToBeamPadding = 4;
	}
}
