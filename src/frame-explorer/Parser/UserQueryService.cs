using beamer.model.db;
using beamer.model.parser;
using beamer.model.shape;
using System.Text.RegularExpressions;

namespace beamer.parser
{
    class UserQueryService
    {
        public static readonly UserQueryService instance = new UserQueryService();

        readonly Regex allowedCharacter = new Regex(@"[\w'\-]");
        readonly Regex whitespaceRegex = new Regex(@"\s\s+");
        readonly Regex implicitTokenRegex = new Regex(@"(\""[^\""]*\"")|("+"\'[^\']*\'"+@")|([^," + "\'\"" + @"\s=><]+)");
        public UserQueryService()
        {
        }
    }
}
