namespace ixsavo.stringers
{
    static class FilenameFactory
    {
        /// <summary>A new file name of the format (its extension), unlike any made before.</summary>
        public static string CreateFilename(string format) => System.Guid.NewGuid().ToString("N") + "." + format;
    }
}
