namespace jalrofen.view
{
    static class Layout
    {
        /// <summary>The web pages the app links to by name; IUIFramework.openUrl knows their addresses.</summary>
        public static class external_webpage
        {
            public const string IMPRESSUM = "impressum";
            public const string DATA_PROTECTION = "data-protection";
            public const string TERMS_OF_USE = "terms-of-use";
        }
    }
}
