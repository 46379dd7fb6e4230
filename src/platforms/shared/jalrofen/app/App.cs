using jalrofen.services;

namespace jalrofen.app
{
    abstract class App
    {
        private static App _current;
        private MobileApp _mobileApp;
        protected UserSettings headlessAppUserSettings;
        private JalrofenServices _jalrofenServices;
        private static readonly long _timestamp;

        public static App Current                        { get =>         _current; private set =>         _current = value; }
        public MobileApp mobileApp                        { set =>       _mobileApp = value; }
        public JalrofenServices JalrofenServices              { get =>  _jalrofenServices; protected set =>  _jalrofenServices = value; }
        public static long timestamp                      => _timestamp;

        /// <summary>Asked when the system ends the app.</summary>
        public virtual void requestTearDown() { }
    }
}
