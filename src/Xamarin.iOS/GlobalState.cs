namespace ixtaro.app
{
    /// <summary>What the whole app shares: where its bundled resources are.</summary>
    static class GlobalState
    {
        /// <summary>The full path of a resource bundled with the app ("resources/..."), or null when the bundle has none.</summary>
        public static string getPath(string resource) => Foundation.NSBundle.MainBundle.PathForResource(resource, null);
    }
}

namespace ixtaro.app
{
    /// <summary>The app's state its screens share: the results page it shows (a diagram's key; none: none).</summary>
    static class ConsoleApp
    {
        public static string activePageName { get; set; }
    }
}
