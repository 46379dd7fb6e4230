namespace ixsavo.view.design.controller
{
	/// <summary>The screen's elements a value is entered in.</summary>
	static class DesignElementIds
	{
		public const string length = "length", angle = "angle", geometry_card = "geometry_card", material_card = "material_card", web_stiffeners_card = "web_stiffeners_card";
		/// <summary>No element: the design's own values.</summary>
		public const string none = "none";
	}
}
