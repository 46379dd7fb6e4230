namespace jalrofen.app
{
    partial class Configuration
    {
        /// <summary>The web API url of the current configuration.</summary>
        public static string apiEndpoint => _instance.BaseApiUrl;

        /// <summary>The design portal's url of the current configuration.</summary>
        public static string portalEndpoint => _instance.DesignPortalUrl;
    }
}
