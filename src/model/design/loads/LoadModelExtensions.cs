namespace ixsavo.model.design.loads
{
	static class LoadModelExtensions
	{
	}

	static class LoadModelExExtensions
	{
	}
}
