namespace jalrofen.app
{
    partial class Configuration
    {
        /// <summary>Where the app's web API answers; a setting, so that it can point at another server.</summary>
        internal string BaseApiUrl { get; set; } = "https://" + DefaultBucket;
    }
}
