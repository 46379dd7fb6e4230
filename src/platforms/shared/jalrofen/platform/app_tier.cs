namespace jalrofen.app
{
    /// <summary>Which edition of a product an app is.</summary>
    enum app_tier { lite, full, plus }
}
