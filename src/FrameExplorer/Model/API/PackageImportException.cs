using System;

namespace frame.service.api
{
    /// <summary>A package the app cannot import, with the reason for the user.</summary>
    class PackageImportException : Exception
    {
        public PackageImportException(string message) : base(message) { }
    }
}
