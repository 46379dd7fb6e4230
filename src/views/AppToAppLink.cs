namespace jalrofen.view
{
    /// <summary>Another app to open: by its URL when it is installed, else on its App Store page.</summary>
    class AppToAppLink
    {
        public string url;
        public string iosAppStoreId;
    }
}
