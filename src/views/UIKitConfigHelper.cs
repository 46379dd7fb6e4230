namespace jalrofen.view
{
    /// <summary>Sizes of the UIKit controls the portable views line up with.</summary>
    static class UIKitConfigHelper
    {
        /// <summary>The height of a navigation or tool bar button.</summary>
        public const double barButtonHeight = 44;
    }
}
