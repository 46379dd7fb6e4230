namespace ixsavo.view.design.controller.view_right_elements
{
	static class PropertyListController
	{
		/// <summary>The property groups the right panel lists.</summary>
		public static class Properties
		{
			public const string beam_property_group = "beam";
			public const string member_property_group = "member";
		}
	}
}
