namespace jalrofen.view
{
	/// <summary>The dots that show which page of a pager is in view.</summary>
	class PortablePageControl : APortableView<INativePageControl>
	{
	}
}
