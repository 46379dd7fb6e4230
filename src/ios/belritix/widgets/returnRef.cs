namespace jalrofen.view {
    /// <summary>Where a cell's property setter hands back the value it replaces.</summary>
    internal class returnRef<T> {
    }
}
