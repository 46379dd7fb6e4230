/*
 * Splits search queries into terms; SectionSearchService.search uses its shared instance.
 */
using beamer.model.db;
using beamer.model.parser;
using beamer.model.shape;
using System.Linq;
using System.Text.RegularExpressions;

namespace beamer.parser
{
    class UserQueryService
    {
        public static readonly UserQueryService instance = new UserQueryService();

        readonly Regex allowedCharacter = new Regex(@"[\w'\-]");
        /// <summary>
        /// Collapses each run of two or more whitespace characters into a single space before
        /// matching.
        /// </summary>
        readonly Regex whitespaceRegex = new Regex(@"\s\s+");
        /// <summary>
        /// Matches a double-quoted run, a single-quoted run, or a run with no comma, quote,
        /// whitespace, =, &gt; or &lt;; for example, W 'x 10' gives W and x 10 once the quotes are
        /// trimmed.
        /// </summary>
        readonly Regex implicitTokenRegex = new Regex(@"(\""[^\""]*\"")|("+"\'[^\']*\'"+@")|([^," + "\'\"" + @"\s=><]+)");
        public UserQueryService()
        {
        }

        /// <summary>The terms of a search query: quoted phrases or runs of characters between separators.</summary>
        public string[] tokenize(string query) => implicitTokenRegex.Matches(whitespaceRegex.Replace(query ?? "", " "))
            .Select(match => match.Value.Trim('"', '\''))
            .Where(token => token.Length > 0)
            .ToArray();
    }
}
