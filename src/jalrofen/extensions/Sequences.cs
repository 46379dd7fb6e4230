using System.Collections.Generic;
using System.Linq;

namespace jalrofen.extensions
{
    static class Sequences
    {
        /// <summary>The item, then the sequence.</summary>
        public static IEnumerable<T> AddFirst<T>(this IEnumerable<T> items, T first) => items.Prepend(first);

        /// <summary>Each item with the one after it.</summary>
        public static IEnumerable<(T a, T b)> PairWise<T>(this IEnumerable<T> items) => items.Zip(items.Skip(1), (a, b) => (a, b));

        /// <summary>The sequence without the item.</summary>
        public static IEnumerable<T> SkipSelecting<T>(this IEnumerable<T> items, T item) => items.Where(x => !EqualityComparer<T>.Default.Equals(x, item));

        /// <summary>The sequence followed by the given items.</summary>
        public static IEnumerable<T> Concat<T>(this IEnumerable<T> items, params T[] more) => Enumerable.Concat(items, more);
    }
}
