using UIKit;
using Foundation;
using CoreFoundation;
using jalrofen.app;
using jalrofen.view;

namespace jalrofen.core.ios.app {
	class IosPlatform : Platform {
		public static void init(IxtaroProduct productInfo, UIWindow window) {}
		public override platform_configuration configuration { get; }

		/// <summary>The app's file writer: writes data to a file URL, or offers it to the user.</summary>
		public delegate void FileWriter(INativeView view, string url, string fileType, byte[] data);

		internal static FileWriter fileWriter { get; private set; }

		/// <summary>
		/// Private, so a platform is only built through init, which also makes it current.
		/// </summary>
		IosPlatform(IosPlatformConfig config) {
			configuration = config.configuration;
			Device = new IosUIDevice();
			UIFramework = NativeIosUIFramework.Current;
			thirdPartyAnalytics = new IosThirdPartyAnalytics();
		}

		/// <summary>Makes the iOS platform current; the writer is what IUIFramework.writeToFile hands on to.</summary>
		public static void init(FileWriter writer, IosPlatformConfig config) {
			// The writer is stored before the platform exists, so it is already set when the
			// framework and analytics are initialised below.
			fileWriter = writer;
			Current = new IosPlatform(config);
			// The persistence service is in place before UIFramework.init and
			// thirdPartyAnalytics.init run.
			jalrofen.apps.persistence.PersistenceServiceInstance.current = new jalrofen.apps.persistence.AppPersistenceService();
			Current.UIFramework.init();
			Current.thirdPartyAnalytics.init();
		}

		/// <summary>The controller the user sees: the top of the key window's navigation, or what it presents.</summary>
		public static UIViewController currentVisibleController {
			get {
				var controller = UIApplication.SharedApplication.KeyWindow?.RootViewController;
				// A navigation root with no top controller stays itself. The result is null only
				// when there is no key window or root.
				if (controller is UINavigationController navigation) controller = navigation.TopViewController ?? navigation;
				while (controller?.PresentedViewController != null) controller = controller.PresentedViewController;
				return controller;
			}
		}

		/// <summary>The native view of the screen the user sees.</summary>
		public static INativeView currentVisibleView =>
			currentVisibleController is NativeIosController { portableController.portableView.nativeView: { } view } ? view : currentVisibleController?.View.asNative();

		internal class IosPlatformConfig {
			public platform_configuration configuration;

			/// <summary>
			/// A new config on each read; app data lives under the user's Personal folder.
			/// </summary>
			public static IosPlatformConfig forProduction => new IosPlatformConfig {
				configuration = new platform_configuration {
					appDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
					persistencePathPrefix = "ixsavo",
				},
			};

			public static void iosLogger(string message) => System.Console.WriteLine(message);
		}
	}
}
