using jalrofen.drawing;

namespace ixsavo.view.render
{
	/// <summary>The pens the beam canvas draws its loads, selections and results with.</summary>
	static class app_skin
	{
		public static readonly Pen loads = new Pen(new color(0xd3, 0x2f, 0x2f), 1.8);
		public static readonly Pen load = loads;
		public static readonly Pen force_label_unselected = new Pen(color.gray_40, 1);
		public static readonly Pen selected_load = new Pen(new color(0x19, 0x76, 0xd2), 1.8);
		public static readonly Pen results = new Pen(new color(0x19, 0x76, 0xd2), 1);
		/// <summary>Whether label lines on the y axis may sit between pixels when the pen is optimised.</summary>
		public const bool allow_yaxis_subpixel_label_optimization = false;

		public static class pens
		{
			public static readonly Pen transparent = new Pen(color.clear, 0) { fill_color = color.clear };

			public static class backgrounds
			{
				public static readonly Pen highlight_color = new Pen(new color(0xff, 0xf5, 0x9d), 1);
			}
		}
	}
}
