/*
 * Static helpers that style buttons for icon, clickable, jumbo and radio use. Each one first picks
 * the theme to work from: when a prerender background is passed, it asks the theme for a variant
 * over that background; otherwise it keeps the theme as it is. The first three helpers hand that
 * theme to PortableButton.style with different flags. The radio helper instead builds its normal
 * and pressed stylesheets directly from contrast and blend colours.
 */
using Foundation;
using UIKit;

using jalrofen.drawing;
using jalrofen.core.config;
using jalrofen.config;

namespace jalrofen.view {
    internal static class IconButtonUtils {

        public static void style(PortableButton btn, theme theme, color? prerenderBackground = null) {
            theme t = (prerenderBackground != null) ? theme.customPrerenderBackground(prerenderBackground.Value, matching: theme) : theme;
            btn.style(t,
                isGrayedOut: t.invertBrightness, useAccent: true,
                normalStyle: new sub_theme(text: stylesheet.Default),
                highlightedStyle: new sub_theme(background: t.inverse(), text: stylesheet.Default)
            );
        }

        public static void styleClickable(PortableButton btn, theme theme, color? prerenderBackground = null) {
            theme t = (prerenderBackground != null) ? theme.customPrerenderBackground(prerenderBackground.Value, matching: theme) : theme;
            btn.style(t, isClickable: true);
        }

        /// <summary>
        /// The jumbo button is sized from the theme's large big-button style and is always
        /// clickable.
        /// </summary>
        public static void styleJumboButton(PortableButton btn, theme theme, theme darkTheme, color? prerenderBackground = null) {
            theme t = (prerenderBackground != null) ? theme.customPrerenderBackground(prerenderBackground.Value, matching: theme) : theme;
            btn.style(t, _baseStyle: t.big_button_large, isClickable: true);
            // This runs after style has built NormalStyle, because style replaces NormalStyle. In
            // a dark theme, the text colour is then swapped for the dark theme's light brightness.
            if (theme.isDark) btn.NormalStyle.color = darkTheme.lightBrightness;
        }

        public static void styleRadioButton(LabelButtonUIViewEx btn, theme theme, color? prerenderBackground = null, bool selected = false) {
            theme t = (prerenderBackground != null) ? theme.customPrerenderBackground(prerenderBackground.Value, matching: theme) : theme;
            // The backdrop is the prerender background if one is given, else the theme's
            // background. When neither exists, .Value throws, so the theme needs a background when
            // no prerender colour is passed.
            color? _srcBackGround = theme.background;
            color backCol = prerenderBackground ?? _srcBackGround.Value;
            // The foreground is the opaque colour that contrasts with the backdrop. The accent
            // colour is that foreground blended with the theme's accent.
            color foreCol = backCol.contrastingOpaqueColor();
            color accentCol = foreCol.blend(theme.accent);

            float ux = 1;
            // The normal look is accent-coloured text with no fill, border or shadow, and an
            // outset of 2 (ux is 1).
            btn.NormalStyle = new stylesheet(color: accentCol, backgroundColor: null, borderWidth: null, borderColor: null, outset: ux*2, shadowRadius: null, shadowColor: null, shadowOffset: null, animationDuration: null);
            // The pressed look uses the backdrop blended with the theme's inverse at half alpha as
            // its colour.
            btn.HighlightedStyle = new stylesheet(color: backCol.blend(theme.inverse().with(alpha: 0.5f)), backgroundColor: null, borderWidth: null, borderColor: null, outset: ux*2, shadowRadius: null, shadowColor: null, shadowOffset: null, animationDuration: null);

            // The selected flag becomes showInstant, which makes PortableButton drop the highlight
            // right after a tap. delayUnhighlight holds the highlight for a while after a tap in
            // every other case.
            btn.showInstant = selected;
            btn.delayUnhighlight = true;
            btn.fitFontSize = true;
        }

    }
}
