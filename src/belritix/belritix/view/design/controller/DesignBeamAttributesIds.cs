namespace ixsavo.view.design.controller
{
	/// <summary>The beam's attributes a value entered sets.</summary>
	static class DesignBeamAttributesIds
	{
		public const string length = "length", angle = "angle", weight = "weight", area_ratio = "area_ratio", elastic_modulus = "elastic_modulus", clear_distance = "clear_distance";
		/// <summary>The largest demands the results give: moment, shear, deflection, live-load deflection and that less the camber.</summary>
		public const string demand_maximum_bending = "demand_maximum_bending", demand_maximum_shear = "demand_maximum_shear", demand_maximum_deflection = "demand_maximum_deflection",
			demand_maximum_live_load_deflection = "demand_maximum_live_load_deflection", demand_maximum_cambered_live_load_deflection = "demand_maximum_cambered_live_load_deflection";
	}
}
