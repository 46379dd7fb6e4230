using jalrofen.app;

namespace jalrofen.view
{
    /// <summary>Where views reach the running app.</summary>
    static class Context
    {
        public static App app() => App.Current;
    }
}
