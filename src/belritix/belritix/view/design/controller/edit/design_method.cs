namespace ixsavo.view.design.controller.edit
{
	/// <summary>The design methods a design is checked by, as the design names them (limit states design is AISC's LRFD; none checks nothing).</summary>
	static class design_method
	{
		public const string DESIGN_LSD = "LRFD", DESIGN_ASD = "ASD", DESIGN_NONE = null;
	}
}
