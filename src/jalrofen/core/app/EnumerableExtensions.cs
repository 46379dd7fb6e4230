using System;
using System.Collections.Generic;
using System.Linq;

namespace jalrofen.app
{
    static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }

        /// <summary>The items, each followed by the value.</summary>
        public static IEnumerable<T> WithAppendedValue<T>(this IEnumerable<T> items, T value)
        {
            foreach (var item in items) {
                yield return item;
                yield return value;
            }
        }

        /// <summary>The items other than the value.</summary>
        public static IEnumerable<T> excluding<T>(this IEnumerable<T> items, object value) => items.Where(item => !ReferenceEquals(item, value));

        /// <summary>The items, then the value the factory makes.</summary>
        public static IEnumerable<T> AddWithValue<T>(this IEnumerable<T> items, Func<T> value)
        {
            foreach (var item in items)
                yield return item;
            yield return value();
        }

        /// <summary>Where the items start and end when laid one after another from start, each as long as its weight.</summary>
        public static List<double> splitWeights<T>(this IEnumerable<T> items, double start, Func<T, float> weight)
        {
            var splits = new List<double> { start };
            foreach (var item in items)
                splits.Add(splits[^1] + weight(item));
            return splits;
        }
    }
}
