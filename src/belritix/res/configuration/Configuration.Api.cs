namespace jalrofen.app
{
    partial class Configuration
    {
        /// <summary>Where the app's web API answers; a setting, so that it can point at another server.</summary>
        internal string BaseApiUrl { get; set; } = "https://" + DefaultBucket;

        /// <summary>Where the design portal answers (uploads, PDFs and shared links); a setting too.</summary>
        internal string DesignPortalUrl { get; set; } = "https://www.design-portal.example";
    }
}
