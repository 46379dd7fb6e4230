/*
 * Collects display glyphs as string constants, plus two character substitution tables named for
 * superscript and subscript text.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32.SafeHandles;

namespace jalrofen.utils
{
internal static class TextSymbols
{

[MethodImpl(MethodImplOptions.NoInlining)]
static TextSymbols() { }

public static readonly CharacterSubstitutionTable SuperscriptTable;
public static readonly CharacterSubstitutionTable SubscriptTable;
public const string UnknownSymbol = "?";
public const string EmptySymbol = "∅";
/// <summary>
/// This glyph is not the ASCII '=' character, so it never compares equal to text that uses '='.
/// </summary>
public const string EqualsSign = "﹦";
public const string ApproxSign = "≈";
/// <summary>
/// A small-capital glyph, distinct from the Latin letter 'E' in string comparisons.
/// </summary>
public const string ESymbol = "ᴇ";
public const string MultiplicationSymbol = "×";
}
}
