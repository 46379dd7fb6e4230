namespace jalrofen.algebra
{
    internal static class MatrixHelper
    {
    }
}
