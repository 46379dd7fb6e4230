using UIKit;

namespace UIKit.ImageHelper
{
	static class UIImageHelper
	{
		/// <summary>The system symbol of that name (SF Symbols), or null where there is none.</summary>
		public static UIImage WithSystemName(string name) => UIImage.GetSystemImage(name);
	}
}
