/*
 * An extension that returns a new array holding the first array's items, then the extra ones.
 */
namespace jalrofen.extensions
{
    static class ArrayConcat
    {
        /// <summary>The array followed by the given items.</summary>
        public static T[] Concat<T>(this T[] first, params T[] more)
        {
            // Sized for both arrays; for example, 2 and 3 items give 5.
            var all = new T[first.Length + more.Length];
            first.CopyTo(all, 0);
            more.CopyTo(all, first.Length);
            return all;
        }
    }
}
