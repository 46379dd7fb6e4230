namespace ixsavo.view.design.controller
{
	static class utils
	{
		/// <summary>Whether an edit makes a save point in the undo history.</summary>
		public static bool choose_save_point(bool significant) => significant;
	}
}
