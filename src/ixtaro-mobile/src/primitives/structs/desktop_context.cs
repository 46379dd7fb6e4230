namespace jalrofen.config
{
    /// <summary>The user's context on a large screen.</summary>
    class desktop_context : jalrofen.app.user_context
    {
        public static readonly desktop_context Instance = new desktop_context();
    }
}
