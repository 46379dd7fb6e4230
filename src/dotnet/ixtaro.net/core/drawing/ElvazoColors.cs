using jalrofen.drawing;

namespace Elvazo.ViewResources
{
	/// <summary>Colours of the diagrams and equation drawings.</summary>
	public static class Colors
	{
		public static color CompassColor_Stroke => new color(0x3c, 0x3c, 0x43);
	}
}
