/*
 * The theme is a value type. light builds every colour, font, size and nested group in one
 * initializer, and current and its aliases all lead back to light. Each read therefore yields a
 * fresh copy, and any change made to it stays with that copy. with_fill_color and
 * customPrerenderBackground return altered copies and store nothing. The card styles live in one
 * static dictionary, which three typed lookups read by key, falling back to a default stylesheet,
 * zero or null.
 */
using System.Collections.Generic;
using jalrofen.config;
using jalrofen.drawing;

namespace jalrofen.core.config {
	// The app's colours, fonts and sizes; `light` holds its values.
	partial struct theme {
		/// <summary>
		/// Created once for the type. light uses it for accent_color, selected, accent, bgHighlight
		/// and the buttons' pressedOutline, so all five share this one value.
		/// </summary>
		static readonly color accentBlue = new color(0x003F7CffU);
		/// <summary>
		/// light uses this for foreground, front_color, the annotation title text, normal's text
		/// and the editable named stylesheets.
		/// </summary>
		static readonly color textDark = new color(41, 41, 41);

		/// <summary>
		/// This is a property, so each read runs the whole initializer and builds new values.
		/// Members it leaves out keep their defaults: isDark and invertBrightness are false, and
		/// foregroundColor, textColor and the color_scale members are default values.
		/// </summary>
		public static theme light => new theme {
			name = "light",
			fg1 = color.black, fg2 = color.gray_20, fg3 = color.gray_40, fg4 = color.gray_60,
			bg1 = color.white, bg2 = color.whitesmoke, bg3 = color.system_light_gray,
			chrome = color.system_dark_gray,
			foreground = textDark, background = color.white, viewBackground = color.white,
			front_color = textDark, front_color2 = color.gray_40, secondary_text_color = color.gray_60,
			accent_color = accentBlue, accent_text_color = color.white, transparency_color = color.clear,
			selected = accentBlue, accent = accentBlue, error = color.red,
			themeColor = color.white, lightBrightness = color.white,
			hairlineColor = color.system_light_gray, secondaryFillColor = color.whitesmoke, highlight_fill = color.system_light_gray,
			form2_background = color.whitesmoke, verypale = color.whitesmoke,
			borderColor = color.system_dark_gray, mutedBorderColor = color.system_light_gray, secondaryBorderColor = color.gray_60,
			content = new color(0x414141ffU), bg = color.white, bgHighlight = accentBlue, ghost = color.gray_60,
			font_16 = new Font("Helvetica", 16), font_bold_16 = new Font("Helvetica-Bold", 16, Font.Weight.Bold),
			font_medium_16 = new Font("Helvetica", 16, Font.Weight.Medium), font_medium_20 = new Font("Helvetica", 20, Font.Weight.Medium),
			smallBodyFont = new Font("Helvetica", 13),
			beam_viewer_annotations_title_font = Font.boldMenuItem, beam_viewer_annotations_title_textColor = textDark, beam_viewer_annotations_title_backColor = color.clear,
			beam_viewer_annotations_description_font = Font.infoLineFont, beam_viewer_annotations_description_textColor = color.gray_40, beam_viewer_annotations_descripion_backColor = color.clear,
			beam_viewer_annotations_fileName_font = new Font("Helvetica", 12), beam_viewer_annotations_fileName_textColor = color.gray_60, beam_viewer_annotations_fileName_backColor = color.clear,
			padding = 10, design_view_annotations_spacing = 10,
			palette = new theme_palette { white = color.white, darkSlateGray = new color(0x2f, 0x4f, 0x4f), transparent = color.clear },
			controls = new theme_controls { themeButtons = new theme_buttons { foreground = color.white, outline = color.system_dark_gray, pressed = color.system_light_gray, pressedOutline = accentBlue } },
			fonts = new theme_fonts { small = new Font("Helvetica", 12), update_label = new Font("Helvetica", 15) },
			normal = new sub_theme(background: color.white, text: new stylesheet { ForegroundColor = textDark }),
			big_button_large = new stylesheet { Font = new Font("Helvetica", 20, Font.Weight.Medium) },
			material = color.black.withAlpha(0.25),
		};

		// The theme in use, under the names its callers give it.
		public static theme current => light;
		/// <summary>
		/// Each of these aliases reads current, which itself returns light, so each gives a fresh
		/// light theme and none holds state of its own.
		/// </summary>
		public static theme visible => current;
		public static theme active_theme => current;
		public static theme instance => current;
		public static theme dimens => current;
		public static theme lightTheme => light;
		/// <summary>
		/// A static shortcut to color.black, not a member of any theme value.
		/// </summary>
		public static color black => color.black;

		public string name { get; set; }
		public bool isDark { get; set; }
		public bool invertBrightness { get; set; }
		public color fg1 { get; set; }
		public color fg2 { get; set; }
		public color fg3 { get; set; }
		public color fg4 { get; set; }
		public color bg1 { get; set; }
		public color bg2 { get; set; }
		public color bg3 { get; set; }
		public color chrome { get; set; }
		public color foreground { get; set; }
		/// <summary>
		/// This is nullable, unlike most colours here; light sets it to white, and a default theme
		/// has null.
		/// </summary>
		public color? background { get; set; }
		public color viewBackground { get; set; }
		public color front_color { get; set; }
		public color front_color2 { get; set; }
		public color secondary_text_color { get; set; }
		public color accent_color { get; set; }
		public color accent_text_color { get; set; }
		public color transparency_color { get; set; }
		public color themeColor { get; set; }
		public color lightBrightness { get; set; }
		public color hairlineColor { get; set; }
		public color secondaryFillColor { get; set; }
		public color highlight_fill { get; set; }
		public color form2_background { get; set; }
		public color verypale { get; set; }
		public color borderColor { get; set; }
		public color mutedBorderColor { get; set; }
		public color secondaryBorderColor { get; set; }
		/// <summary>The shadow under raised elements (buttons over content).</summary>
		public color material { get; set; }
		/// <summary>
		/// These are derived on each read from foreground, so a copy with a changed foreground gets
		/// matching variants; the figure is the alpha passed to withAlpha.
		/// </summary>
		public color foreground_80percent => foreground.withAlpha(0.8);
		public color foreground_70percent => foreground.withAlpha(0.7);
		public color foreground_50percent => foreground.withAlpha(0.5);
		// frame drawing
		public color content { get; set; }
		public color bg { get; set; }
		public color bgHighlight { get; set; }
		public color ghost { get; set; }
		public color editing() => accent;
		// set by Presentation.lightThemeAlpha
		public color_scale backgroundColor { get; set; }
		/// <summary>
		/// light sets neither this nor textColor, nor the color_scale members around them, so they
		/// hold default values in the light theme.
		/// </summary>
		public color foregroundColor { get; set; }
		public color textColor { get; set; }
		public color_scale headerBackgroundColor { get; set; }
		public color_scale sectionHeaderTextColor { get; set; }
		public color_scale sectionHeaderBackgroundColor { get; set; }
		public color_scale sectionFooterBackgroundColor { get; set; }
		public color_scale tableSeparatorColor { get; set; }
		public Font font_16 { get; set; }
		public Font font_bold_16 { get; set; }
		public Font font_medium_16 { get; set; }
		public Font font_medium_20 { get; set; }
		public Font smallBodyFont { get; set; }
		public Font beam_viewer_annotations_title_font { get; set; }
		public color beam_viewer_annotations_title_textColor { get; set; }
		public color beam_viewer_annotations_title_backColor { get; set; }
		public Font beam_viewer_annotations_description_font { get; set; }
		public color beam_viewer_annotations_description_textColor { get; set; }
		public color beam_viewer_annotations_descripion_backColor { get; set; }
		public Font beam_viewer_annotations_fileName_font { get; set; }
		public color beam_viewer_annotations_fileName_textColor { get; set; }
		public color beam_viewer_annotations_fileName_backColor { get; set; }
		public double padding { get; set; }
		public double design_view_annotations_spacing { get; set; }
		public theme_palette palette { get; set; }
		public theme_palette colors => palette;
		public theme_controls controls { get; set; }
		public theme_fonts fonts { get; set; }
		public sub_theme normal { get; set; }
		public stylesheet big_button_large { get; set; }
		/// <summary>
		/// Ignores this theme and returns a new light theme, so a copy altered by with_fill_color
		/// still gives light here.
		/// </summary>
		public theme lt_button => light;

		/// <summary>
		/// Pairs this theme's foreground with bg2 as the background; in light that is textDark on
		/// whitesmoke.
		/// </summary>
		public sub_theme borders(border_regions region = border_regions.all) => new sub_theme { foreground = foreground, background = bg2 };

		public color inverse() => foreground;

		/// <summary>
		/// matching is a struct passed by value, so the background is set on a local copy and that
		/// copy is returned; the caller's matching and the theme this is called on stay unchanged.
		/// </summary>
		public theme customPrerenderBackground(color prerenderBackground, theme matching) {
			matching.background = prerenderBackground;
			return matching;
		}

		/// <summary>
		/// Works on a copy of this, so the receiver keeps its themeColor; light.with_fill_color(c)
		/// is light with themeColor c and every other member unchanged.
		/// </summary>
		public theme with_fill_color(color fill) {
			var t = this;
			t.themeColor = fill;
			return t;
		}
		/// <summary>
		/// Builds the colour from the packed uint through color's constructor, then applies it as
		/// the overload above does.
		/// </summary>
		public theme with_fill_color(uint rgba) => with_fill_color(new color(rgba));

		// Named styles and values of the cards
		static readonly Dictionary<string, object> named = new Dictionary<string, object> {
			["edit-properties"] = new stylesheet { BackgroundColor = color.white, ForegroundColor = textDark },
			["readonly-properties"] = new stylesheet { BackgroundColor = color.whitesmoke, ForegroundColor = color.gray_40 },
			["info-properties"] = new stylesheet { BackgroundColor = color.clear, ForegroundColor = color.gray_60 },
			["limits-editable"] = new stylesheet { BackgroundColor = color.white, ForegroundColor = textDark },
			["limits-readonly"] = new stylesheet { BackgroundColor = color.whitesmoke, ForegroundColor = color.gray_40 },
			["beam-warning"] = new stylesheet { ForegroundColor = color.red },
			["horizontal-padding"] = 10,
		};
		/// <summary>
		/// Gives the stored stylesheet, or a default one when the key is missing or holds something
		/// else; "horizontal-padding" holds a number, so it gives the default.
		/// </summary>
		public stylesheet getStylesheet(string key) => named.TryGetValue(key, out var v) && v is stylesheet s ? s : default;
		/// <summary>
		/// "horizontal-padding" holds a boxed 10 and gives 10; a missing key, or one holding a
		/// stylesheet such as "edit-properties", gives 0.
		/// </summary>
		public int @int(string key) => named.TryGetValue(key, out var v) && v is int i ? i : 0;
		/// <summary>
		/// "as string" turns any value that is not a string into null, so keys holding a stylesheet
		/// or a number give null, as a missing key does.
		/// </summary>
		public string getString(string key) => named.TryGetValue(key, out var v) ? v as string : null;
	}

	struct theme_palette {
		public color white { get; set; }
		public color darkSlateGray { get; set; }
		public color transparent { get; set; }
	}

	struct theme_controls {
		public theme_buttons themeButtons { get; set; }
	}

	/// <summary>
	/// light sets all four: white foreground, dark-gray outline, light gray when pressed, and
	/// accentBlue as the pressed outline.
	/// </summary>
	struct theme_buttons {
		public color foreground { get; set; }
		public color outline { get; set; }
		public color pressed { get; set; }
		public color pressedOutline { get; set; }
	}

	/// <summary>
	/// light sets small to 12-point Helvetica and update_label to 15-point Helvetica.
	/// </summary>
	struct theme_fonts {
		public Font small { get; set; }
		public Font update_label { get; set; }
	}
}
