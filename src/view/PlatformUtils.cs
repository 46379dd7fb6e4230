using System;

namespace jalrofen.view
{
    static class PlatformUtils
    {
        public static void log(string message) => Console.WriteLine(message);
    }

    static class DebugLocal
    {
#if DEBUG
        public const bool Debug = true;
#else
        public const bool Debug = false;
#endif
    }
}
