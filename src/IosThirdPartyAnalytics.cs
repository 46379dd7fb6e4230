/*
 * Provides the ThirdPartyAnalytics object that IosPlatform creates and then initializes.
 */
using jalrofen.app;
using jalrofen.core.app;
using Foundation;

namespace jalrofen.core.ios.app {
	class IosThirdPartyAnalytics : ThirdPartyAnalytics {
		public void init() {}
		public void logEvent(string eventName) {}
	}
}
