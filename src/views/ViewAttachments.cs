using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace jalrofen.view
{
    /// <summary>What a view holds: the values of its fields (its model, its sprites, its children...).</summary>
    static class ViewAttachments
    {
        public static IEnumerable<object> va(this IPortableView view)
        {
            for (var type = view.GetType(); type != null; type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (field.GetValue(view) is { } value) yield return value;
        }

        public static T firstOrDefault<T>(this IEnumerable<object> values) => values.OfType<T>().FirstOrDefault();
    }
}
