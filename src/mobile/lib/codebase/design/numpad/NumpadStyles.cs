using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using ixsavo.view.help;
using ixsavo.view.style;

namespace ixsavo.view.design.numpad
{
/// <summary>
/// Governs the stylesheet and style_property choices of number and unit buttons on the numpad in DesignPoints.
/// </summary>
internal class NumpadStyles
{
    #region fields

    readonly stylesheet arialBigFontButtonStyle;
    readonly stylesheet roundDarkSmallFontButtonStyle;
    readonly stylesheet roundDarkIconFontButtonStyle;
    readonly stylesheet smallArialButtonStyle;

    #endregion

    #region getters
    public static color numpadBackground => (color)theme.form2_background;

	public static theme theme => global.themes_for_localization.single(item => item.Key == localization.english).Value.main;

	public static theme rulerTheme => global.themes_for_localization.single(item => item.Key == localization.english).Value.dimmed;

	public stylesheet NumpadButtonStyle => roundDarkSmallFontButtonStyle;

	public stylesheet NumpadIconButtonStyle => roundDarkIconFontButtonStyle;

	public stylesheet NumpadHighlightedButtonStyle => arialBigFontButtonStyle;

	public stylesheet UnitButtonHighlighted => smallArialButtonStyle;

	public stylesheet NumpadIconHighlightedButtonStyle => arialBigFontButtonStyle;

	public stylesheet UnitButton => smallArialButtonStyle;

	public stylesheet UnitButtonSelected => smallArialButtonStyle;

	#endregion

	#region constructors

	public NumpadStyles() {
		{
			var mystyle = new stylesheet();
			styles.setup_for_audienceized_name(mystyle, global.major_device_audience.name());
			mystyle.apply(a_source: NumpadButtonStyle);
			mystyle.background_style.cornerradius = NumpadLayout.NumpadButtonPadding / 2.0;
			mystyle.font_family = CrossPlatformGraphics.sysprefont(11.0);
			this.arialBigFontButtonStyle = mystyle;
		}

		{
			stylesheet_property localized_portable_property_asset_required(string a_resource_identifier, string a_resource_type_identifier) {
				custom_stylesheet_value
					x = new custom_stylesheet_value(descriptor: localized_portable_property_asset_resource_reference.required_to_be_nonnull().make_portable_resource_value(localizidentifierstring: a_resource_identifier, typeidentifierstring: a_resource_type_identifier).make_portable_property_value());
				return new stylesheet_property(value: x);
			}

			{
				var mystyle = new stylesheet();
				styles.setup_for_audienceized_name(mystyle, global.major_device_audience.name());
				var
					@on =  localized_portable_property_asset_required(styles.localizedicon_numpad_delete_off, StyleElements.localized_icon_numpad_delete_off_type_identifier),
					off =  localized_portable_property_asset_required(styles.localizedicon_numpad_delete_off, StyleElements.localized_icon_numpad_delete_off_type_identifier);
				mystyle.apply(new stylesheetbundlepair(stylesheet_state.highlighted_unhighlighted_pair(highlighted_stylesheet: new stylesheet { dictionary = { stylesheet.kx(StyleElements.image_in_image_button_name), on } }, unhighlighted_stylesheet: new stylesheet { dictionary = { stylesheet.kx(StyleElements.image_in_image_button_name), off } })))
					.apply(NumpadIconButtonStyle);
				mystyle.background_style.cornerradius = NumpadLayout.NumpadButtonPadding / 2.0;
				mystyle.font_family = CrossPlatformGraphics.sysprefont(14.0);
				this.roundDarkIconFontButtonStyle = mystyle;
			}

			{
				var mystyle = new stylesheet();
				styles.setup_for_audienceized_name(mystyle, global.major_device_audience.name());
				mystyle.apply(NumpadButtonStyle);
				mystyle.background_style.cornerradius = NumpadLayout.NumpadButtonPadding / 2.0;
				mystyle.font_family = CrossPlatformGraphics.sysprefont(14.0);
				this.roundDarkSmallFontButtonStyle = mystyle;
			}

			{
				var mystyle = new stylesheet();
				styles.setup_for_audienceized_name(mystyle, global.major_device_audience.name());
				mystyle.apply(NumpadButtonStyle);
				mystyle.background_style.cornerradius = NumpadLayout.NumpadButtonPadding / 2.0;
				mystyle.font_family = CrossPlatformGraphics.sysprefont(14.0);
				this.smallArialButtonStyle = mystyle;
			}
		}
	}

	#endregion
}
}
