using System.Threading.Tasks;
using jalrofen.view;

namespace ixsavo.view
{
    /// <summary>The questions the app asks the user while saving files.</summary>
    static class UserDialogs
    {
        /// <summary>Asks whether the saved files' names start with their dates.</summary>
        public static Task<bool> saveToPrependedFilepathSelected(INativeView nativeView, string extension)
        {
            var answer = new TaskCompletionSource<bool>();
            NativeIosUIFramework.Current.showOptions($"Save {extension} file", "Start the file name with its date?",
                new[] { (true, "Date and name"), (false, "Name only") }, false, nativeView, answer.SetResult);
            return answer.Task;
        }

        /// <summary>A file with data and no name takes the next untitled name (nothing is asked, so nothing cancels the export).</summary>
        public static bool updateFilenameIfEmpty(ref string filename, byte[] data)
        {
            if (string.IsNullOrWhiteSpace(filename) && data?.Length > 0)
            {
                filename = jalrofen.io.FileUtils.findNextUntitledName();
            }
            return false;
        }
    }
}
