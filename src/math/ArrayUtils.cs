/*
 * Sequence helpers. filterNonNull is lazy and filters only when its result is enumerated. each
 * runs its action at once on every item in order, and applyStyleToArray uses it to style views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrofen.view;

namespace jalrofen.utils
{
    static class ArrayUtils
    {
        /// <summary>The items less the null ones.</summary>
        public static IEnumerable<T> filterNonNull<T>(this IEnumerable<T> items) where T : class => items.Where(item => item != null);

        public static void each<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items) action(item);
        }

        /// <summary>Styles each view.</summary>
        public static void applyStyleToArray(this IEnumerable<IPortableView> views) => views.each(view => view.style());
    }
}
