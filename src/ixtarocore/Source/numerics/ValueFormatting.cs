using beamer.model.db;

namespace jalrofen.config
{
    static class ValueFormatting
    {
        /// <summary>The value in the format's units and notation, to the format's significant digits, with its unit's symbol.</summary>
        public static string format(NumberPropertyValue value, ValueFormat format)
        {
            var notation = format.x;
            notation.precision = format.digits;
            return value.value.format(format.y, notation);
        }
    }
}
