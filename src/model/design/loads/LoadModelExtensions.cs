namespace ixsavo.model.design.loads
{
	static class LoadModelExtensions
	{
	}

	static class LoadModelExExtensions
	{
	}

	/// <summary>A load applied to the beam, or a support's reaction shown as a load.</summary>
	enum load_kind { applied, reaction }
}
