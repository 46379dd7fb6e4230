/*
 * Wraps a two-dimensional NumericValue array as a matrix indexed [row, column], with Height rows
 * and Width columns. A matrix can wrap an existing array, convert a double array, or start filled
 * with zeros.
 */
using jalrofen.algebra;
using static ixtaro.numerics.NumericValueHelper;
using static jalrofen.algebra.MatrixHelper;
using static jalrofen.primitive.internal_primitives;

namespace ixtaro.numerics
{
    internal class NumericMatrix
    {
        /// <summary>
        /// Keeps the caller's array itself, so later writes through either reference are shared.
        /// When hasValue fails, data is null and Width and Height stay 0.
        /// </summary>
        public NumericMatrix(NumericValue[,] data)
        {
            if (data.hasValue())
            {
                Width = data.GetLength(1);
                Height = data.GetLength(0);

                this.data = data;
            }
            else
            {
                this.data = null;
            }
        }

        public NumericMatrix(double[,] data)
        {
            if (data.hasValue())
            {
                Width = data.GetLength(1);
                Height = data.GetLength(0);

                this.data = new NumericValue[Height, Width];

                for (var i = 0; i < Height; i += 1)
                for (var j = 0; j < Width; j += 1)
                {
                    // Each double becomes a NumericValue with errorReference 0.
                    this.data[i, j] = new NumericValue(data[i, j], 0);
                }
            }
            else
            {
                this.data = null;
            }
        }

        /// <summary>
        /// Arguments come as width then height, but the array is [Height, Width]: (3, 2) gives 2
        /// rows of 3 columns, all with value 0.
        /// </summary>
        public NumericMatrix(int Width, int Height)
        {
            this.Width = Width;
            this.Height = Height;

            data = new NumericValue[Height, Width];

            for (var i = 0; i < Height; i += 1)
            for (var j = 0; j < Width; j += 1)
            {
                data[i, j] = new NumericValue(0, 0);
            }
        }

        public int Width { get; private set; }

        public int Height { get; private set; }


        public NumericValue[,] data;

        public NumericValue this[int row, int col]
        {
            get => data[row, col];
            set => data[row, col] = value;
        }
    }
}
