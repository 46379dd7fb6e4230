/*
 * Declares what a native controller calls on the screen it hosts: build its view at a width, then
 * appearing, disappearing, shakes, keys, the back button and theme changes, alongside the state
 * both sides share.
 */
using jalrofen.app;
using jalrofen.core.config;

namespace jalrofen.view
{
    /// <summary>A screen of the portable framework, hosted by the platform's native controller.</summary>
    interface IPortableController
    {
        INativeController native { get; set; }
        IPortableView portableView { get; }
        user_context userContext { get; set; }
        object context { get; set; }
        activity_props props { get; set; }
        activity_props appearanceProperties { get; }
        object screenGraph { get; }
        bool isValid { get; set; }
        bool isRemoved { get; }
        bool releaseResourcesWhenViewDisappears { get; }

        /// <summary>
        /// The layout flag says whether the view is laid out straight away after being sized to the
        /// width.
        /// </summary>
        void Build(double width, bool layout);
        void onAppear();
        void onDisappear();
        void onShake();
        void onSpecial(SpecialKey[] keys);
        void onHardwareBackButton();
        void themeDidChange();
        /// <summary>The dialogs the screen shows over itself.</summary>
        screens screens => new screens();
    }

    /// <summary>
    /// The keys onSpecial receives, several at once as an array.
    /// </summary>
    enum SpecialKey { ESC, Space, Backspace, Zero, One, Two, Three, Four, Five, Six, Seven, Eight, Nine }
}
