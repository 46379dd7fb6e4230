namespace ixsavo.view.design.controller
{
	/// <summary>The results a design was stored with.</summary>
	struct beam_calculation_results
	{
	}
}
