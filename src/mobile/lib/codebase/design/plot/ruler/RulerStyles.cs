using jalrofen.drawing;

namespace ixsavo.view.design.plot.ruler
{
	/// <summary>The look of the plots' bottom ruler: its ticks' heights and colour.</summary>
	internal static class RulerStyles
	{
		public const double RulerTickHeight = 12;
		public const double TickHeight = 4;
		public static color ticksSwatch => color.gray_60;
	}
}
