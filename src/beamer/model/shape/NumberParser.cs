/*
 * Holds a fraction pattern matching exactly one digit, a slash and one digit, such as "3/4" but
 * not "11/16".
 */
using jalrofen.data;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;

namespace beamer.model.shape
{
    static class NumberParser
    {
        static Regex fraction = new Regex(@"^(?<numerator>\d)/(?<denominator>\d)$");
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        static NumberParser()
        {
        }
    }
}
