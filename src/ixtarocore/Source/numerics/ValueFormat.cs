namespace jalrofen.config
{
    /// <summary>How a value is shown: the notation (x), the user's units (y) and the significant digits.</summary>
    struct ValueFormat
    {
        public jalrofen.app.number_display_formatting x;
        public LightweightUserUnitsFacade y;
        public int digits;
    }
}
