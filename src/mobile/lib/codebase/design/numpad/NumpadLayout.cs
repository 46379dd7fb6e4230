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

	public static double NumpadButtonPadding => 72.0;
    public static double NumpadPadding => 16.0;

}
}
