using System.Globalization;
using jalrofen.config;

namespace jalrofen.app
{
    /// <summary>A number as the user types it in.</summary>
    static class number_for_input
    {
        /// <summary>The number the text starts with (a unit after it is the user's).</summary>
        public static double parse(string text, LightweightUserUnitsFacade units) =>
            double.Parse(text.Trim().Split(' ')[0], NumberStyles.Float, CultureInfo.InvariantCulture);
    }
}
