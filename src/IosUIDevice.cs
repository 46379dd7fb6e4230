/*
 * Describes the running iPhone or iPad through the shared IDevice interface, reading screen size,
 * scale, idiom, languages, appearance and hardware names from UIKit once, in the constructor.
 * Screen sizes are kept in pixels, and type divides them back by the scale to classify the device
 * by its size in points. Dark mode lives in a static field shared by every instance: the
 * constructor sets it from the main screen, setDarkMode overwrites it later, and isDarkMode reads
 * it.
 */
using UIKit;
using Foundation;
using CoreFoundation;
using jalrofen.core.app;
using jalrofen.app;
using jalrofen.core;
using jalrofen.utils;
using jalrofen.services;
using jalrofen.core.native;
using jalrofen.adto;

namespace jalrofen.core.ios.app {
	class IosUIDevice : global::jalrofen.app.IDevice {
		static public void setDarkMode(UIUserInterfaceStyle style) { darkMode = style == UIUserInterfaceStyle.Dark; }
		/// <summary>
		/// Static, so setDarkMode, which has no instance, and every IosUIDevice read and write the
		/// same flag.
		/// </summary>
		static bool darkMode;
		
		/// <summary>
		/// Chosen once per instance from the process architecture: 1376 by 1792 on Arm64, otherwise
		/// 688 by 896.
		/// </summary>
		private readonly float MainAreaWidth = (System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture == System.Runtime.InteropServices.Architecture.Arm64) ? 1376 : 688;
		private readonly float MainAreaHeight = (System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture == System.Runtime.InteropServices.Architecture.Arm64) ? 1792 : 896;
		private readonly string[] typeIdentifiers = {
			//iPads:
			"iPad5,3", "iPad5,4", "iPad6,4", "iPad6,8", "iPad7,1", "iPad7,2", "iPad11,3", "iPad11,4", //7th: |6th: |Air:
			"iPad4,4", "iPad4,5", "iPad4,6", "iPad5,1", "iPad5,2", //Mini:
			"iPad8,3", "iPad8,4", "iPad11,1", "iPad11,2", //Air 4:
			"iPad13,1", "iPad13,2", //Air 5:
			"iPad6,3", "iPad6,4", "iPad6,7", "iPad6,8", "iPad6,11", "iPad6,12", //Pro 10.5" + 12.9":
			"iPad7,3", "iPad7,4", "iPad7,5", "iPad7,6", "iPad8,1", "iPad8,2", "iPad8,3", "iPad8,4", "iPad8,5", "iPad8,6", "iPad8,7", "iPad8,8",//9.7" + 11" + 12.9":
			"iPad8,9", "iPad8,10", "iPad8,11", "iPad8,12", "iPad13,4", "iPad13,5", "iPad13,6", "iPad13,7", "iPad13,8", "iPad13,9", "iPad13,10", "iPad13,11",//10.5" + 11" + 12.9":
			"iPad14,1", "iPad14,2", "iPad14,3", "iPad14,4", "iPad14,5", "iPad14,6",//Mini 6th:
			"iPad13,16", "iPad13,17", //Air 5th:
			"iPad13,18", "iPad13,19", //7th:
			"iPad16,5", "iPad16,6", "iPad16,1", "iPad16,2", //11" M4 Pro + 13" M4 Pro:
			"iPad16,3", "iPad16,4", //11" M4 +
			"iPad16,7", "iPad16,8", "iPad14,8", "iPad14,9", "iPad14,10", "iPad14,11", "iPad14,12", "iPad14,13", "iPad14,14", "iPad14,15", "iPad14,16", "iPad14,17", "iPad14,18", "iPad14,19", "iPad14,20", "iPad14,21", //13" M4 +
			"iPad17,1", "iPad17,2", "iPad17,3", "iPad17,4","iPad17", //11" M5 + 13" M5:
			//iPhones:
			"iPhone12,1", "iPhone12,3", //11 + Pro:
			"iPhone12,5", //Pro Max:
			"iPhone12,8", //SE (2nd Gen)
			"iPhone13,1", "iPhone13,2", "iPhone13,3", "iPhone13,4", //12 range:
			"iPhone14,2", "iPhone14,3", "iPhone14,4", "iPhone14,5", "iPhone14,6", "iPhone14,7", "iPhone14,8", //13 range:
			"iPhone15,2", "iPhone15,3", "iPhone15,4", "iPhone15,5",  //14 range:
			"iPhone16,1", "iPhone16,2", "iPhone17,3", "iPhone17,4", "iPhone17,5", "iPhone17,1", "iPhone17,2"//15 range:
		};
		private readonly float screenScale;
		private readonly hardware_analytics_attributes hardwareAttributes;
		
		private bool isInterfaceHorizontalDoNotUseOutsideOfSetter = true;
		
	  public bool isInterfaceHorizontal
		{
			get
			{
				return isInterfaceHorizontalDoNotUseOutsideOfSetter;
			} 
		}
		
		/// <summary>
		/// Tablets by idiom come first, and phones are then classed by their size in points. With
		/// scale 3 and pixels 1170 by 2532, the points are 390 by 844, which passes 375 by 667 for
		/// largePhone. A phone of 320 by 568 points fails that height but passes 320 by 480 for
		/// smallPhone. Both sides must pass, and anything below 320 by 480 falls through to iPad.
		/// </summary>
		public DeviceType type
		{
			get
			{
				if (IsTablet) {
					return DeviceType.iPad;
				} else if (MainScreenWidth / DeviceScreenScale >= 375 && MainScreenHeight / DeviceScreenScale >= 667) {
					return DeviceType.largePhone;
				} else if (MainScreenWidth / DeviceScreenScale >= 320 && MainScreenHeight / DeviceScreenScale >= 480) {
					return DeviceType.smallPhone;
				} else {
					return DeviceType.iPad;
				}
			}
		}
			
		public float MainScreenWidth { get; }
		public float MainScreenHeight { get; }
		public bool IsTablet { get; }
		public bool IsPhone { get; }
		public string[] SystemPreferredLanguages { get; }
		public float DeviceScreenScale { get; }
		public DevicePlatform platform { get; }
		/// <summary>
		/// Assignments are ignored, so the value changes only through the constructor or
		/// setDarkMode.
		/// </summary>
		public bool isDarkMode { get => darkMode; set { } }
		public bool hasKeyboard { get; }
		public hardware_analytics_attributes analyticsAttributes { get; }

		/// <summary>Reads the screen and the device from UIKit; sizes are in pixels, as the scale turns points into them.</summary>
		public IosUIDevice() {
			var screen = UIScreen.MainScreen;
			var device = UIDevice.CurrentDevice;
			// Scale is read first because both sizes below multiply their point bounds by it, so
			// 390 points at scale 3 give 1170 pixels.
			screenScale = (float)screen.Scale;
			DeviceScreenScale = screenScale;
			MainScreenWidth = (float)screen.Bounds.Width * screenScale;
			MainScreenHeight = (float)screen.Bounds.Height * screenScale;
			IsTablet = device.UserInterfaceIdiom == UIUserInterfaceIdiom.Pad;
			IsPhone = device.UserInterfaceIdiom == UIUserInterfaceIdiom.Phone;
			SystemPreferredLanguages = NSLocale.PreferredLanguages;
			platform = DevicePlatform.i;
			// Building a new instance resets the shared flag and overrides any value set earlier
			// through setDarkMode.
			darkMode = screen.TraitCollection.UserInterfaceStyle == UIUserInterfaceStyle.Dark;
			// The same attributes back both the private field and the public analyticsAttributes
			// property.
			analyticsAttributes = hardwareAttributes = new hardware_analytics_attributes {
				systemName = device.SystemName,
				systemVersion = device.SystemVersion,
				model = device.Model,
			};
		}
	}
}
