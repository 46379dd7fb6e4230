namespace jalrofen.view
{
	/// <summary>A vertically scrolled list of rows of type T, grouped by category.</summary>
	class PortableListView<CATEGORY, T> : PortableVerticalScrollView
	{
	}
}
