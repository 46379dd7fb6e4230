namespace ixsavo.view.file
{
    static class ExportConstants
    {
        /// <summary>The media types of exported files.</summary>
        public static class Mime
        {
            /// <summary>
            /// forExtension ignores case but needs the leading dot: ".PDF" gives this type, "pdf"
            /// gives the package type.
            /// </summary>
            public const string Pdf = "application/pdf";
            public const string Ixsavo = "application/x-ixsavo";

            /// <summary>A PDF report for ".pdf"; any other file is a design package.</summary>
            public static string forExtension(string extension) =>
                extension.ToLowerInvariant() == ".pdf" ? Pdf : Ixsavo;
        }
    }
}
