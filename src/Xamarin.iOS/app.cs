namespace ixtaro.app
{
	/// <summary>Named by a <c>using static</c> line (PlotViewGroupHelper); nothing is needed from it yet.</summary>
	static class app
	{
	}
}
