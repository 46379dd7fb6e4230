namespace ixsavo.view.design.controller
{
	/// <summary>The beam's attributes a value entered sets.</summary>
	static class DesignBeamAttributesIds
	{
		public const string length = "length", angle = "angle", weight = "weight", area_ratio = "area_ratio", elastic_modulus = "elastic_modulus", clear_distance = "clear_distance";
	}
}
