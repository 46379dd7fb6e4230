/*
 * Holds a section label split into prefix, root and suffix; rootRegex splits off one to four
 * leading digits and any following non-digits.
 */
using System.Text.RegularExpressions;

namespace beamer.model.parser
{
    internal class ParsedSectionLabel
    {
        public static readonly Regex rootRegex = new Regex( @"^(\d{1,4}\D*)(.*)$" );
        public string FormattedValue;
        public string prefix;
        public string root;
        public string suffix;
    }
}
