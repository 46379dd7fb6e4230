/*
 * Supplies the frame editor's colours and pens, most chosen by whether the device is in dark mode.
 * The dark-mode flag is read from the platform on every property access, and each pen property
 * builds a new Pen on every get. A theme switch therefore shows on the next draw, with no cache to
 * reset.
 */
using System.Runtime.CompilerServices;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.system;

namespace frame.view.editor.render {
    internal static class FrameStyles {
        /// <summary>
        /// Read from the device each time it is used.
        /// </summary>
        static bool darkMode {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Platform.Current.Device.isDarkMode;
        }

        /// <summary>
        /// Plate colour returned by hingePlateColor in light mode.
        /// </summary>
        static readonly color plateSteelColor = new(0x414141ff);

        public static color nodePreselectColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => darkMode ? color.blue : color.blue;
        }

        public static color nodeSelectOutlineColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => darkMode ? color.gray_40 : color.gray_20;
        }

        public static color nodeDraggingColor { [MethodImpl(MethodImplOptions.NoInlining)] get => Theme.Colors.accent; }
        public static color nodeOverlapColor { [MethodImpl(MethodImplOptions.NoInlining)] get => color.red; }

        public static color supportColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => darkMode ? color.gray_60 : color.gray_40;
        }

        public static color supportOutlineColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => darkMode ? color.gray_40 : color.gray_60;
        }

        public static color supportSelectedColor { [MethodImpl(MethodImplOptions.NoInlining)] get => Theme.Colors.accent; }

        /// <summary>
        /// Dark mode outlines the accent fill with gray_40. Light mode uses the accent for both
        /// fill and outline.
        /// </summary>
        public static color supportSelectedOutlineColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => darkMode ? color.gray_40 : Theme.Colors.accent;
        }

        public static color hingePreselectedColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => darkMode ? color.blue : color.blue;
        }

        public static color hingeSelectedColor { [MethodImpl(MethodImplOptions.NoInlining)] get => Theme.Colors.accent; }

        public static color hingeSelectedOutlineColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => darkMode ? color.gray_40 : Theme.Colors.accent;
        }

        public static color hingePlateColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => darkMode ? color.system_light_gray : FrameStyles.plateSteelColor;
        }

        public static color hingePlateOutlineColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => darkMode ? color.clear : color.system_dark_gray;
        }

        /// <summary>
        /// Clear in light mode, so HingeRender's bolt shows there only by its outline.
        /// </summary>
        public static color hingeBoltColor { [MethodImpl(MethodImplOptions.NoInlining)] get => darkMode ? color.system_dark_gray : color.clear; }
        /// <summary>
        /// Gray dashes, 4 on and 4 off, at width 2.
        /// </summary>
        public static Pen crossSectionlessDashedBeamPen { [MethodImpl(MethodImplOptions.NoInlining)] get => new(color.gray_60, 2.0, dash: new[] { 4.0, 4.0 }); }
        public static Pen crossSectionlessOutlinedBeamPen { [MethodImpl(MethodImplOptions.NoInlining)] get => new(new color(0x414141ff), 4.0); }

        /// <summary>
        /// Mutable static. crossSectionlessBeamPen reads it on each access, so a new value shows in
        /// the next pen.
        /// </summary>
        public static color selectedPenColor;
        public static Pen crossSectionlessBeamPen { [MethodImpl(MethodImplOptions.NoInlining)] get => new(FrameStyles.selectedPenColor, 2.0); }

        /// <summary>
        /// Colour for the reaction labels and pen in NodeReactionRender and NodeRender.
        /// </summary>
        public static color forceReactionColor => darkMode ? new color(0xff6b6bff) : new color(157, 7, 7);
        public static color moments => darkMode ? new color(0x6bb5ffff) : new color(0x003f7cff);
        public static color diagramColor => darkMode ? new color(0x6bb5ffff) : new color(0x003f7cff);
    }
}
