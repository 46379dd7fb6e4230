using UIKit;
using Foundation;
using CoreFoundation;
using jalrofen.app;

namespace jalrofen.core.ios.app {
	class IosPlatform : Platform {
		public static void init(IxtaroProduct productInfo, UIWindow window) {}
		public override platform_configuration configuration { get; }
	}
}
