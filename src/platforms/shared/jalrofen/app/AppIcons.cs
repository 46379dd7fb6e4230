/*
 * Holds icon glyphs, each a one-character string in the Unicode private use area, for use as text.
 * maximize alone is a mutable static field, null until assigned.
 */
namespace jalrofen.app
{
    static class AppIcons
    {
        public const string arrowFromBottom = "\uF342";
        public const string plus = "\uF067";
        public const string loadIcon = "\uF175";
        public const string fill = "\uF576";
        public const string help = "\uF059";
        public const string loadCases = "\uF5FD";
        public const string pdf = "\uF1C1";
        public const string link = "\uF0C1";
        public const string save_as = "\uE182";

        public static string maximize;
    }
}
