namespace jalrofen.app
{
    /// <summary>The app's configuration kept in the user context under "app": the user's settings, as kept on the device.</summary>
    class config_data
    {
        public UserSettings settings { get; } = PersistedAppSettings.kept();
        public number_display_formatting notation => settings.notation;
    }
}
