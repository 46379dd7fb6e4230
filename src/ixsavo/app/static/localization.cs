namespace ixsavo.@static
{
	/// <summary>Named by a <c>using static</c> line (DiagramsView); nothing is needed from it yet.</summary>
	static class localization
	{
	}
}
