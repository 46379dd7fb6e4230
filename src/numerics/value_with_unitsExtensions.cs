namespace jalrofen.numerics
{
    internal static class value_with_unitsExtensions
    {
    }
}
