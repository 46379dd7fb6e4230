namespace jalrofen.config
{
    /// <summary>The user's context on a phone: compact layouts, previews left out.</summary>
    class mobile_context : jalrofen.app.user_context
    {
        public static readonly mobile_context Instance = new mobile_context();
    }
}
