using CoreGraphics;
using jalrofen.drawing;
using jalrofen.view;

namespace UIKit.Sugar
{
	static class UIKitSugar
	{
		/// <summary>The value, or fallback where there is none.</summary>
		public static T coalesce<T>(this T value, T fallback) where T : class => value ?? fallback;

		extension(IGraphics g)
		{
			/// <summary>The CoreGraphics context the graphics draw on (none where they are not a native view's).</summary>
			public CGContext cgContext => (g as NativeIosGraphics)?.cgContext;
		}

		extension(color c)
		{
			public UIColor uiColor => c.toUIColor();
		}
	}

	static class CGRectExtension
	{
		public static CGRect tocg(rectangle r) => r.toCGRect();
	}
}
