namespace jalrofen.common_unit {
    /// <summary>A length in points.</summary>
    record number(double value);
}
