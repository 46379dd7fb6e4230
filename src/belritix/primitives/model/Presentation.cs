/*
 * Abstract holder of the app's visual settings: scaled sizes, pens, dash lengths, margins, row
 * heights, fonts and colors. It also holds a light theme derived from the white color scale and
 * fixed breakpoint values. Most members are get-only, and a few, such as device and Current, are
 * write-only. A single shared instance is kept in a static field.
 */
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.drawing.drawable;

using skeuomorph.utl;

using belritix;
using jalrofen.io.dpi;
using skeuomorph.core;
using jalrofen.app.drawable;

namespace jalrofen.app
{
    abstract class Presentation
    {
        static Presentation _instance;

        IDevice _IDevice;

        #region Color transform constants
        /// <summary>
        /// Single-precision approximations of one third and two thirds.
        /// </summary>
        const float ONE_THIRD = 0.33333334f;
        const float TWO_THIRDS = 0.66666669f;
        #endregion Color transform constants

        /// <summary>
        /// Its red, green and blue channels feed the white-based colors of lightThemeAlpha, with
        /// alpha chosen per entry. Its value at the moment that theme is read decides those colors.
        /// </summary>
        public color_scale white;

        private readonly theme _theme;

        public abstract activity_props activityProps { get; }

        /// <summary>
        /// Write-only: a non-null value replaces the stored instance, while null is ignored, so
        /// assigning null can never clear a previously set instance.
        /// </summary>
        public static Presentation Current
        {
            set
            {
                if (value != null)
                {
                    _instance = value;
                }
            }
        }

        public bool darkMode { get; }
        public IDevice device { set { _IDevice = value; } }

        public double oneScaled { get; }
        public double twoScaled { get; }
        public double threeScaled { get; }
        public double fourScaled { get; }
        public double fiveScaled { get; }
        public double eightScaled { get; }

        public Pen thinPen { get; }
        public Pen thickPen { get; }
        public float[] dashLengths { get; }
        
        public float TinyMargin { get; }

        public double MarginThird { get; }
        public double MarginHalf { get; }
        public double Margin { get; }
        public double ButtonScreenMargin { get; }
        public double CornerRadius { get; }
        public double RowHeight { get; }
        public double LargeRowHeight { get; }
        public double XLargeRowHeight { get; }

        public virtual color Foreground { get; }

        public color foreground75 { get; }
        public color foreground50 { get; }
        public color foreground25 { get; }
        public virtual color SelectedBackground { get; }
        public virtual color SelectedForeground { get; }
        public color textboxBorderColor { get; }
        public double textboxBorderWidth { get; }

        // Should conform to MaterialEdit.registrations[].lightModeAlpha.backgroundColor
        protected color_scale darkModeBackground => new color_scale { red = 120, green = 120, blue = 120, alpha = 70 };

        public Font SmallFont { get; }
        public Font SmallFontBold { get; }

        public double maxTextBoxWidth { get; }
        
        public Font MediumFont { get; }
        public Font MediumFontBold { get; }

        public Font LargeFont { get; }

        public Font XLargeFont { get; }

        public Font XXLargeFont { get; }
        
        public double LargeButtonSize { get; }

        /// <summary>
        /// Built anew on every read. White's channels give the background (alpha 40) and header
        /// background (alpha 80); the foreground is white.full and the text is white.full at alpha
        /// 90. Section header text, section header background, section footer background and table
        /// separators are black at alpha 80, 20, 10 and 20.
        /// </summary>
        public virtual theme lightThemeAlpha => new theme
        {
            backgroundColor = new color_scale
            {
                red = white.red,
                green = white.green,
                blue = white.blue,
                alpha = 40,
            },
            foregroundColor = white.full,
            textColor = white.full.withAlpha(90),

            headerBackgroundColor = new color_scale
            {
                red = white.red,
                green = white.green,
                blue = white.blue,
                alpha = 80,
            },
            sectionHeaderTextColor = new color_scale
            {
                red = 0,
                green = 0,
                blue = 0,
                alpha = 80,
            },
            sectionHeaderBackgroundColor = new color_scale
            {
                red = 0,
                green = 0,
                blue = 0,
                alpha = 20,
            },
            sectionFooterBackgroundColor = new color_scale
            {
                red = 0,
                green = 0,
                blue = 0,
                alpha = 10,
            },
            
            tableSeparatorColor = new color_scale
            {
                red = 0,
                green = 0,
                blue = 0,
                alpha = 20,
            }
        };

        /// <summary>
        /// Fixed width thresholds: 400, 512 and 1024 rise in order for the extra-small, small and
        /// medium classes, while the 600 frame breakpoint is separate from that ladder.
        /// </summary>
        public double xSmallScreenBreakpoint => 400;
        public double smallScreenBreakpoint => 512;
        public double mediumScreenBreakpoint => 1024;
        public double wideFrameBreakpoint => 600;

        /// <summary>
        /// Row heights and margins kept as small versus large pairs: 44 and 60 for rows, 10 and 20
        /// for margins. 44 equals Constants.MinimumTouchSize.
        /// </summary>
        private readonly double smallScreenRowHeight = 44;
        private readonly double largeScreenRowHeight = 60;

        private readonly double mediumScreenMargin = 10;
        private readonly double largeScreenMargin = 20;

        public Font XLargeFontAwesomeFont { get; }
    }
}
