/*
 * Maps characters one-to-one through a dictionary built from two parallel strings; lookups of
 * unmapped characters return the input unchanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace jalrofen.utils
{
internal partial class CharacterSubstitutionTable
{

[MethodImpl(MethodImplOptions.NoInlining)]
public CharacterSubstitutionTable(String src, String dst)
{
    this.table = new Dictionary<Char, Char>(src.Length);
    // dst must be at least as long as src, and src must not repeat a character, or Add throws;
    // "ab"/"xy" maps 'a' to 'x' and leaves 'c' as 'c'.
    for (var i = 0; i < src.Length; i++) {
      table.Add(src[i], dst[i]);
    }
}

public char this[char src] { [MethodImpl(MethodImplOptions.NoInlining)] get => tryTransform(src); }

private readonly Dictionary<char, char> table;

char tryTransform(char src) => table.TryGetValue(src, out var dst) ? dst : src;

}
}
