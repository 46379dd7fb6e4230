/*
 * Holds a matrix as an array of NumericVector rows with a fixed column count.
 */
namespace jalrofen.numerics
{
    internal class NumericRowMatrix
    {
        private NumericVector[] Rows;
        private readonly int columns;
    }
}
