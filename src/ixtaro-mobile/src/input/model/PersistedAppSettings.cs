namespace jalrofen.app
{
    /// <summary>The user's settings as they are kept on the device.</summary>
    class PersistedAppSettings
    {
    }
}
