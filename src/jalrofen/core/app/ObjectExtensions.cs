using System;

namespace jalrofen.app
{
    static class ObjectExtensions
    {
        /// <summary>Runs the action with the value.</summary>
        public static void _<T>(this T value, Action<T> action) => action(value);
    }
}
