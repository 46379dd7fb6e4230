namespace jalrofen.app
{
    /// <summary>The user's context on a large screen.</summary>
    class desktop_context : user_context
    {
        public static readonly desktop_context Instance = new desktop_context();
    }
}
