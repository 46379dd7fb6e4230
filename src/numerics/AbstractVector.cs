/*
 * Base for fixed-length containers over an array sized once at construction; an index outside
 * 0..Count-1 throws IndexOutOfRangeException.
 */
namespace jalrofen.vectors
{
    internal abstract class AbstractVector<T>
    {
        protected readonly T[] values;

        protected AbstractVector(int count)
        {
            values = new T[count];
        }

        public int Count => values.Length;

        public T this[int index]
        {
            get => values[index];
            set => values[index] = value;
        }
    }
}
