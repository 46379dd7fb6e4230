/*
 * Shared app constants: panning and touch thresholds, a device width, provider placeholders, an
 * ordered list of releases and the keys under which settings are stored. It also defines
 * font_handle, a write-only record of a font's per-platform names and file.
 * number_display_formatting writes doubles rounded to significant figures in fixed notation, or
 * with an exponent once the exponent's size reaches a threshold. Instances are built through
 * revert, with @checked clamping inputs first; humanReadable is @checked(6, 4).
 */
using jalrofen.drawing;

namespace jalrofen.app
{
    abstract class Constants
    {
        public static string UserSettingsBaseKey;

        public const double PanningThreshold = 5;
        /// <summary>
        /// Half of MinimumTouchSize (44), kept as a separate double.
        /// </summary>
        public const double HalfMinimumTouchSize = 22;
        public const float MinimumTouchSize = 44;

        public const int IpadMiniWidth = 768;

        public const string IXTARO_PROVIDER_ID = "YOUR_PROVIDER_ID";
        public const string IXTARO_AFFILIATE_ID = "YOUR_AFFILIATE_ID";

        /// <summary>
        /// Members get consecutive integers in declared order, so inserting one in the middle
        /// shifts the value of every later member.
        /// </summary>
        internal enum Version
        {
            v2_x_x,
            v3_x_x,
            v3_3_0,
            v3_3_4,
            v4_0_0,
            v4_0_1,
            v4_0_2,
            v4_0_3,
            v4_0_4,
            v4_0_5,
            v4_1_0,
            v4_1_1,
            v4_2_0,
            v4_2_3,
            v4_2_4,
            v4_2_5,
            v4_2_6,
            v4_2_7,
            v5_0_0,
            v5_0_1,
            v5_1_0,
            v5_2_0,
            v5_2_1,
            v5_3_0,
            v5_3_1,
            v5_4_0,
            v5_5_0,
            v5_5_1,
            v5_5_2,
            v5_5_3,
            v5_5_4,
            v5_5_5,
            v5_5_6,
            v5_6_0,
            v5_6_1,
            v5_7_0,
            v5_7_1,
            v5_8_0,
            v5_8_1,
            v5_8_2
        }

        #region Persisted settings keys. DDDDDOOOOOO NOOOOOOOOTTTTTT CCCCCCCCHHHHHHAAAAAAANNNNNNNNNGGGGGGGGGGEEEEEEEE
        
        /// <summary>
        /// A new array is built on each read, so a caller changing the returned array cannot alter
        /// the keys other callers see; the same holds for settingsStoreKeys.
        /// </summary>
        public static string[] settingsLegacyStoreKeys => new[] { "all", "skeuomorph.world.balls", "UnitSystem", "UnitVolume", "UnitVolume" };

        public static string[] settingsStoreKeys => new[] {
            "meta.ixtaro.all",
            "mobile.skeuomorph.world.balls",
            "mobile.UnitSystem",
        };
        
        #endregion Persisted settings keys. DDDDDOOOOOO NOOOOOOOOTTTTTT CCCCCCCCHHHHHHAAAAAAANNNNNNNNNGGGGGGGGGGEEEEEEEE
    }
    
    struct font_handle
    {
        string _iosName;
        string _windowsName;
        string _fileName;

        public string iosName { set { _iosName = value; } }

        public string windowsName { set { _windowsName = value; } }

        public string fileName { set { _fileName = value; } }
    }

    struct number_display_formatting
    {
        string _type;
        int _significantFigures;

        public string type { get => _type; set { _type = value; } }
        public int significantFigures { get => _significantFigures; set { _significantFigures = value; }}
        public bool isEngineering { get; }

        /// <summary>Scientific notation threshold: numbers of this many digits or more are written with an exponent.</summary>
        public int value;

        /// <summary>How many significant figures to retain.</summary>
        public int precision { get => significantFigures; set => significantFigures = value; }

        /// <summary>Four significant figures, with an exponent from six digits on.</summary>
        public static number_display_formatting humanReadable => @checked(6, 4);

        /// <summary>How big numbers and their surroundings are drawn for the screen's size.</summary>
        public display_scale scale => default;

        /// <summary>
        /// Builds a fresh value from a (value, precision) pair; precision is stored as
        /// significantFigures, and type keeps its default.
        /// </summary>
        public static number_display_formatting revert((int value, int precision) notation) =>
            new number_display_formatting { value = notation.value, precision = notation.precision };

        /// <summary>
        /// Copies only value and precision into a new instance, so the source's type is not carried
        /// over.
        /// </summary>
        public static number_display_formatting revert(number_display_formatting notation) => revert((notation.value, notation.precision));

        public static number_display_formatting @checked(int value, int precision) =>
            revert((System.Math.Max(0, value), System.Math.Clamp(precision, 1, 15)));

        public string Format(double number)
        {
            // Zero, NaN and infinities skip the logarithm, which would yield negative infinity or
            // NaN, and use the default ToString.
            if (number == 0 || double.IsNaN(number) || double.IsInfinity(number))
            {
                return number.ToString();
            }
            // Decimal exponent of the magnitude: 12345 gives 4, 0.00321 gives -3.
            var exponent = (int)System.Math.Floor(System.Math.Log10(System.Math.Abs(number)));
            // Exponent notation applies only when the threshold is positive and the exponent's
            // size reaches it in either direction. With value 6, both 1234567 (exponent 6) and
            // 0.0000012 (exponent -6) switch to it.
            if (value > 0 && System.Math.Abs(exponent) >= value)
            {
                return number.ToString("E" + System.Math.Max(0, precision - 1));
            }
            // Position of the last kept digit, with precision below 1 treated as 1. With 12346 and
            // precision 4, lastDigit is 4-4+1 = 1 and scale is 10, so 1234.6 rounds to 1235,
            // giving 12350 with zero decimals. With 0.00321 and precision 2, lastDigit is -4, so
            // the result is 0.0032 with four decimals.
            var lastDigit = exponent - System.Math.Max(1, precision) + 1;
            var scale = System.Math.Pow(10, lastDigit);
            return (System.Math.Round(number / scale) * scale).ToString("F" + System.Math.Max(0, -lastDigit));
        }
    }
}
