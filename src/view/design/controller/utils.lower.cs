namespace ixsavo.view.design.controller
{
	static class utils
	{
		/// <summary>Whether an edit makes a save point in the undo history.</summary>
		public static bool choose_save_point(bool significant) => significant;

		/// <summary>Named by CrossSectionDiagramsResultsController's using static line.</summary>
		public static class Style2
		{
			/// <summary>The UIKit colours by their names.</summary>
			public static class UIColor
			{
				public static jalrofen.drawing.color black => jalrofen.drawing.color.black;
				public static jalrofen.drawing.color gray => new jalrofen.drawing.color(0x80, 0x80, 0x80);
			}
		}
	}
}
