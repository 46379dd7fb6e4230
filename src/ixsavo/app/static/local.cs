using ixtaro.numerics;

namespace ixsavo.app.@static
{
	/// <summary>The units views give their sizes in, and their size on the screen.</summary>
	static class local
	{
		public static unit_info mm => LengthUnits.Millimeter.key;
		public static unit_info foot => LengthUnits.Foot.key;

		/// <summary>A length as screen points (1/72 inch).</summary>
		public static double shrink(value_with_units length) => value_with_units.convert(length, LengthUnits.Inch.key) * 72;
	}
}
