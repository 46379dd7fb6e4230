/*
 * Holds the plus and minus strings that SumArray and SumElement draw; MinusSymbol is the Unicode
 * minus sign, not the ASCII hyphen.
 */
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.vectors;

namespace ixtaro.drawing.structuredtext
{
	public class Symbols
	{
#pragma warning disable IDE1006 // Naming Styles
		public const string MinusSymbol = "−";
		public const string PlusSymbol = "+";
#pragma warning restore IDE1006 // Naming Styles
	}
}
