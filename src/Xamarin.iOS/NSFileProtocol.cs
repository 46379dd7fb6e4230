namespace ixtaro.ios.view
{
    /// <summary>The scheme of URLs that point at a file on the device.</summary>
    static class NSFileProtocol
    {
        public const string Scheme = "file";
    }
}
