namespace jalrofen.common_unit {
    /// <summary>Space around a box: one length for every side, or top, right, bottom and left.</summary>
    record padding(params number[] sides);
}
