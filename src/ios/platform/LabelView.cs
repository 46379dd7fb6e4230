namespace jalrofen.view
{
	/// <summary>A portable view that shows a text (text boxes and text views).</summary>
	interface LabelView : IPortableView
	{
	}
}
