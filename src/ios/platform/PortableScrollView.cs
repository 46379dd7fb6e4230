namespace jalrofen.view
{
	/// <summary>A portable view shown in a native scroll view, which lays it out, paints it and hands it touches.</summary>
	interface PortableScrollView : IPortableView
	{
	}
}
