namespace jalrofen.app
{
	/// <summary>Named by the diagram views' <c>using static</c> lines; nothing is needed from it yet.</summary>
	static class time_point
	{
	}
}
