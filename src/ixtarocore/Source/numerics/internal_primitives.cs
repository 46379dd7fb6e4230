/*
 * Small extension helpers for null checks, tuple unpacking, dictionaries, enums and collections,
 * each a thin layer over a standard call.
 */
using System;
using System.Collections.Generic;

namespace jalrofen.primitive
{
    internal static class internal_primitives
    {
        public static bool hasValue<T>(this T value) where T : class => value != null;

        public static bool hasValue<T>(this T? value) where T : struct => value.HasValue;

        /// <summary>
        /// On null, a and b get their types' defaults and false is returned.
        /// </summary>
        public static bool hasValue<A, B>(this (A, B)? value, out A a, out B b)
        {
            (a, b) = value.GetValueOrDefault();
            return value.HasValue;
        }

        public static void each2<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }

        public static bool tryAdd<K, V>(this Dictionary<K, V> dictionary, K key, V value) => dictionary.TryAdd(key, value);

        public static bool tryGetValue<K, V>(this Dictionary<K, V> dictionary, K key, out V value)
        {
            value = default;
            // A null key gives false with value at its default, without calling TryGetValue, which
            // would throw on it.
            return key != null && dictionary.TryGetValue(key, out value);
        }

        public static T to_nullable_value<T>(this T value) where T : struct => value;

        /// <summary>
        /// Parses the enum member by its name, case-sensitively; an unknown name throws.
        /// </summary>
        public static T to_value<T>(this string value) where T : struct, Enum => Enum.Parse<T>(value);

        public static void push<T>(this ICollection<T> items, T item) => items.Add(item);
    }
}
