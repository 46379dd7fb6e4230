/*
 * Builds four button stylesheets, each white text on dark slate gray with corners rounded at half
 * the key side, one with an 11-point font and three with 14; the instance getters hand them out
 * under role names, several sharing one stylesheet. The static members read theme.current on every
 * call, so they follow the theme in force at that moment.
 */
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

	public static theme theme => theme.current;

	public static theme rulerTheme => theme.current;

	public stylesheet NumpadButtonStyle => roundDarkSmallFontButtonStyle;

	public stylesheet NumpadIconButtonStyle => roundDarkIconFontButtonStyle;

	public stylesheet NumpadHighlightedButtonStyle => arialBigFontButtonStyle;

	/// <summary>
	/// UnitButtonHighlighted, UnitButton and UnitButtonSelected all return the same stylesheet, so
	/// keys built with the first two look the same highlighted or not.
	/// </summary>
	public stylesheet UnitButtonHighlighted => smallArialButtonStyle;

	public stylesheet NumpadIconHighlightedButtonStyle => arialBigFontButtonStyle;

	public stylesheet UnitButton => smallArialButtonStyle;

	public stylesheet UnitButtonSelected => smallArialButtonStyle;

	#endregion

	#region constructors

	/// <summary>
	/// Block order matters: each extend reads a field through a getter, and only the last block's
	/// source, roundDarkSmallFontButtonStyle, has been assigned when it is read; the earlier blocks
	/// read fields not yet assigned.
	/// </summary>
	public NumpadStyles() {
		{
			var mystyle = new stylesheet();
			mystyle = new stylesheet(color: theme.palette.white, backgroundColor: theme.palette.darkSlateGray);
			mystyle = mystyle.extend(NumpadButtonStyle);
			// 72 / 2 = 36, so a 72-by-72 key draws as a circle.
			mystyle.cornerRadius = NumpadLayout.NumpadButtonPadding / 2.0;
			mystyle.Font = CrossPlatformGraphics.sysprefont(11.0);
			this.arialBigFontButtonStyle = mystyle;
		}

		{
			// Returns its first argument unchanged; the second is not read.
			string localized_portable_property_asset_required(string a_resource_identifier, string a_resource_type_identifier) {
				string
					x = a_resource_identifier;
				return x;
			}

			{
				var mystyle = new stylesheet();
				mystyle = new stylesheet(color: theme.palette.white, backgroundColor: theme.palette.darkSlateGray);
				string
					@on =  localized_portable_property_asset_required("\x232B", "icon"),
					off =  localized_portable_property_asset_required("\x232B", "icon");
				mystyle = mystyle
					.extend(NumpadIconButtonStyle);
				mystyle.cornerRadius = NumpadLayout.NumpadButtonPadding / 2.0;
				mystyle.Font = CrossPlatformGraphics.sysprefont(14.0);
				this.roundDarkIconFontButtonStyle = mystyle;
			}

			{
				var mystyle = new stylesheet();
				mystyle = new stylesheet(color: theme.palette.white, backgroundColor: theme.palette.darkSlateGray);
				mystyle = mystyle.extend(NumpadButtonStyle);
				mystyle.cornerRadius = NumpadLayout.NumpadButtonPadding / 2.0;
				mystyle.Font = CrossPlatformGraphics.sysprefont(14.0);
				this.roundDarkSmallFontButtonStyle = mystyle;
			}

			{
				var mystyle = new stylesheet();
				mystyle = new stylesheet(color: theme.palette.white, backgroundColor: theme.palette.darkSlateGray);
				mystyle = mystyle.extend(NumpadButtonStyle);
				mystyle.cornerRadius = NumpadLayout.NumpadButtonPadding / 2.0;
				mystyle.Font = CrossPlatformGraphics.sysprefont(14.0);
				this.smallArialButtonStyle = mystyle;
			}
		}
	}

	#endregion
}
}
