namespace ixsavo.view.design.controller.edit.limits
{
	/// <summary>How the effective length factors K are had: entered by hand (else the checks take K = 1).</summary>
	enum k_method { manual }
}
