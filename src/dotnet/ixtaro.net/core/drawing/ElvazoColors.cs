using jalrofen.drawing;

namespace Elvazo.ViewResources
{
	/// <summary>Colours of the diagrams and equation drawings.</summary>
	public static class Colors
	{
		public static color CompassColor_Stroke => new color(0x3c, 0x3c, 0x43);
		public static color After_Processed_Diagram_AxisLine => new color(0x3c, 0x3c, 0x43);
		public static color nearWhite => new color(0xfa, 0xfa, 0xfa);

		/// <summary>A colour by its name (a label's line colour); the axis colour for names it does not know.</summary>
		public static color GetColorFromLookup(string name) => name switch
		{
			"red" => color.red,
			"blue" => color.blue,
			"gray" => color.gray_60,
			_ => After_Processed_Diagram_AxisLine,
		};
	}
}
