/*
 * Describes the running mobile app: device and legacy ids, an optional install timestamp, a
 * session id and user settings. The static current reaches it through App.Current, so it is null
 * until an App is current and has a mobileApp set.
 */
using System;

namespace jalrofen.app
{
    class MobileApp
    {
        Guid _jalrofenDeviceId, _ii;
        long? _installationTimestamp;
        internal readonly Guid sessionId;
        private readonly UserSettings _userSettings;

        internal Guid jalrofenDeviceId                   { set =>         _jalrofenDeviceId = value; }

        [Obsolete("Use user context instead")]
        public Guid ii                                 { get =>                    _ii; private set =>                    _ii = value; }
        public long? installationTimestamp             { get => _installationTimestamp; private set => _installationTimestamp = value; }
        public UserSettings UserSettings               => _userSettings;
        public static MobileApp current                => App.Current?.mobileApp;
    }
}
