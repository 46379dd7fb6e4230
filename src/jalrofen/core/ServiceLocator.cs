namespace jalrofen.core
{
    /// <summary>The app's shared services.</summary>
    static class ServiceLocator
    {
        /// <summary>The broker of the app's events (a design changed, the theme changed).</summary>
        public static readonly jalrofen.view.events.EventBroker eventBroker = new jalrofen.view.events.EventBroker();
    }
}
