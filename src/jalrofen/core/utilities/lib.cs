using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;

namespace jalrofen.core.utilities
{
    /// <summary>Helpers of the drawing editors: their y axis runs up from the bottom of the view, as in their design files.</summary>
    static class lib
    {
        /// <summary>A y measured up from the bottom of a view of the given height, as a screen y.</summary>
        public static double POS_Y_TO_SCREEN(double y, double sizeY) => sizeY - y;

        public static double valueOf(double value) => value;

        /// <summary>Styles an editor button: the theme's button colours; toContent outlines it as one that acts on the content.</summary>
        public static void SetupButton(LabelButtonUIViewEx button, bool toContent = true)
        {
            var buttons = theme.current.controls.themeButtons;
            button.color = buttons.foreground;
            button.focusColor = buttons.pressed;
            button.borderColor = toContent ? buttons.outline : buttons.pressedOutline;
            button.borderWidth = 1;
        }

        /// <summary>Points per unit of the frame editor's button grid: across (its buttons' x), and down (the scale it lays its rows out at).</summary>
        public const double WORLD_UNIT_X = 8, WORLD_UNIT_Y = 13;

        /// <summary>Places the button centred on a point of its parent's 'World' system, in points down from the top (the bottom is
        /// the parent's height) and across from the left edge, a negative x from the right edge; the frame editor gives x in units
        /// of its button grid.</summary>
        public static void LayoutButtonByWorldCoordinates(LabelButtonUIViewEx theButton, double buttonWidth, double buttonHeight, double worldCenterX, double worldCenterY)
        {
            var parent = theButton.Parent?.frame ?? default;
            var x = worldCenterX * (theButton.Parent is global::frame.view.editor.view.FrameEditor ? WORLD_UNIT_X : 1) + (worldCenterX < 0 ? parent.width : 0);
            theButton.frame = new rectangle(x - buttonWidth / 2, worldCenterY - buttonHeight / 2, buttonWidth, buttonHeight);
        }
    }
}
