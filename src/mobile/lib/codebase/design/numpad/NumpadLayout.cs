using jalrofen.app;
using jalrofen.drawing;
using jalrofen.view;
using ixtaro.numerics;
using ixsavo.view.numpad;

namespace ixsavo.view.design.numpad
{
internal static class NumpadLayout
{
    public class GridDescription
    {
        public double x, y, sizex, sizey, paddingX, paddingY;
    }

    public static double paddingAtBottomOfScreen => 54.0;

	/// <summary>
	/// This is the side of a square key, and twice the corner radius NumpadStyles uses, so keys
	/// draw as circles.
	/// </summary>
	public static double NumpadButtonPadding => 72.0;
    public static double NumpadPadding => 16.0;
    const double keySpacing = 8.0;

    /// <summary>The first key's place and every key's size and spacing.</summary>
    public static GridDescription gridDimsForNumpadButtons() => new GridDescription { x = NumpadPadding, y = NumpadPadding, sizex = NumpadButtonPadding, sizey = NumpadButtonPadding, paddingX = keySpacing, paddingY = keySpacing };

    /// <summary>A key with the space after it, across and down.</summary>
    public static (double, double) digitsGridWidthAndHeightPlusPadding() => (NumpadButtonPadding + keySpacing, NumpadButtonPadding + keySpacing);

    /// <summary>The ruler right of the keys' four columns, as tall as their four rows.</summary>
    public static rectangle rulerScrollerFrame(rectangle numpad)
    {
        var (w, h) = digitsGridWidthAndHeightPlusPadding();
        // For example, x = 16 + 4·80 = 336, and the height is 4·80 − 8 = 312, which is four rows
        // without the spacing after the last. The width never goes below 0.
        var x = NumpadPadding + 4 * w;
        return new rectangle(x, NumpadPadding, System.Math.Max(0, numpad.width - x - NumpadPadding), 4 * h - keySpacing);
    }

    /// <summary>The ruler below the keys, across the numpad.</summary>
    public static rectangle rulerScrollerFrameForSideNumpad(rectangle numpad)
    {
        var (_, h) = digitsGridWidthAndHeightPlusPadding();
        // For example, y = 16 + 4·80 = 336. Both sizes stay at 0 or more on a numpad too small for
        // them.
        var y = NumpadPadding + 4 * h;
        return new rectangle(NumpadPadding, y, System.Math.Max(0, numpad.width - 2 * NumpadPadding), System.Math.Max(0, numpad.height - y - NumpadPadding));
    }

}
}
