using System.Linq;
using frame.model.file;

namespace ixsavo.view.file
{
    static class SelectiveSaveHelper
    {
        /// <summary>Whether the files all go to the one path, so that only one of them is saved.</summary>
        public static bool oneFileMode(DesignFilesPackage.design_file[] files, string filepath) =>
            files.All(file => file.filepath == filepath);
    }
}
