namespace jalrofen.app.scope
{
    /// <summary>A modal scope over a screen: the views behind it are blurred (lightened or darkened) while it lasts.</summary>
    class ViewSwappingScope
    {
        public enum BlurDirection { Lighten, Darken }

        public BlurDirection blurDirection { get; set; }
    }
}
