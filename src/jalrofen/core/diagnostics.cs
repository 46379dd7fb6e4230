using System.Diagnostics;

namespace jalrofen.core
{
    /// <summary>Checks and traces for development builds.</summary>
    static class diagnostics
    {
        public static void assert(bool condition) => Debug.Assert(condition);

        public static void debug(string message) => Debug.WriteLine(message);
    }
}
