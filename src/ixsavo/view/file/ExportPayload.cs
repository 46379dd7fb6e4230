namespace ixsavo.view.file
{
    /// <summary>A file handed to the user to keep: its media type, bytes, name and when its design was last changed.</summary>
    class ExportPayload
    {
        public string contentType;
        public byte[] data;
        public string filename;
        /// <summary>
        /// When the design last changed, not when the file was written.
        /// </summary>
        public System.DateTime modifiedDate;
    }
}
