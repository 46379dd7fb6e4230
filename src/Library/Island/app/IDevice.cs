/*
 * Read-only contract for device facts the UI needs: screen size and scale, form factor,
 * orientation, preferred languages, platform, keyboard, analytics attributes and dark mode.
 */
using jalrofen.app;
namespace jalrofen.app {
	interface IDevice 
	{
		float MainScreenWidth {get;}
		float MainScreenHeight {get;}
		bool IsTablet { get; } 
		bool IsPhone { get; } 
		
		string []SystemPreferredLanguages {get;}
		float DeviceScreenScale {get;}
		bool isInterfaceHorizontal {get;}

		DevicePlatform platform { get; }
		DeviceType type { get; }

		bool hasKeyboard { get; } 
		jalrofen.adto.hardware_analytics_attributes analyticsAttributes { get; }

	  	bool isDarkMode { get; }

	}
}
