namespace ixsavo.steelaisc.compression
{
    public struct end_conditions
    {
        /// <summary>
        /// Concurrently fixed at Ends A and/or B respectively
        /// A and B mirror the span properties
        /// </summary>
        public (bool translation, bool rotation) a { set => _a = value; }
        (bool translation, bool rotation) _a;

        /// <summary>
        /// Same shape as a. A default instance marks neither end fixed in translation or rotation.
        /// </summary>
        public (bool translation, bool rotation) b { set => _b = value; }
        (bool translation, bool rotation) _b;

    }
}
