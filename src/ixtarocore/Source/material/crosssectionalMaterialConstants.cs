using ixtaro.numerics;

namespace ixtaro.material
{
	/// <summary>The units the cross-section's material constants (E, G, Fy, Fu) are kept in.</summary>
	internal static class crosssectionalMaterialConstants
	{
		public static unit_info UnitSystem => PressureUnits.Pa.key;
	}
}
