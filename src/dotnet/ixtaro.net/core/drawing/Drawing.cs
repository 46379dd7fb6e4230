using jalrofen.app;
using jalrofen.drawing;

namespace ixtaro.drawing
{
	/// <summary>Pens sized for the device's screen.</summary>
	static class Drawing
	{
		public static Pen pen(color c, double width) => new Pen(c, width);

		/// <summary>The main screen's width, in points.</summary>
		public static double width => Platform.Current?.Device?.MainScreenWidth ?? 320;
	}
}
