using System.IO;
using System.Linq;

namespace jalrofen.io
{
    /// <summary>Files of the app: read by their full path, and names for new documents.</summary>
    static class FileUtils
    {
        /// <summary>The text of the file at the full path.</summary>
        public static string fromFullPath(string path) => File.ReadAllText(path);

        /// <summary>"Untitled", or "Untitled 2", "Untitled 3"... the first that no stored design is titled.</summary>
        public static string findNextUntitledName()
        {
            var titles = jalrofen.app.user_context.daos.Values.SelectMany(dao => dao.type_iterator.all(null)).Select(h => h.info.title).ToHashSet();
            var name = "Untitled";
            for (var i = 2; titles.Contains(name); i++) name = "Untitled " + i;
            return name;
        }
    }
}
