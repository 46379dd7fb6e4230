namespace jalrofen.app
{
    /// <summary>The app's configuration kept in the user context under "app": the user's settings.</summary>
    class config_data
    {
        public UserSettings settings { get; } = new UserSettings();
        public number_display_formatting notation => settings.notation;
    }
}
