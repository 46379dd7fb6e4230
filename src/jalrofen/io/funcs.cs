using System;

namespace jalrofen.io
{
    static class funcs
    {
        /// <summary>Runs the action with the value, when there is one.</summary>
        public static void tap_off<T>(T value, Action<T> action)
        {
            if (value != null) action(value);
        }
    }
}
