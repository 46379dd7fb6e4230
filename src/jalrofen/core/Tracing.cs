using System;
using System.Diagnostics;

namespace jalrofen.core
{
    /// <summary>Times named pieces of work when tracing is on (development builds).</summary>
    static class Tracing
    {
        public static class config
        {
            public static bool tracing;
        }

        public static void trace(string name, Action work)
        {
            var watch = Stopwatch.StartNew();
            work();
            Debug.WriteLine($"{name}: {watch.Elapsed.TotalMilliseconds} ms");
        }
    }
}
