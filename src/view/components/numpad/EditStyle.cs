namespace ixsavo.view.numpad
{
	/// <summary>The editing styles of the value inputs (the inputs name none of them yet).</summary>
	static class EditStyle
	{
	}
}
