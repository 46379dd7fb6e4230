namespace jalrofen.localization
{
    /// <summary>A language the app speaks to its user in.</summary>
    enum L { en, de }
}
