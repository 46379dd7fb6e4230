using System;
using System.Diagnostics;
using jalrofen.util.logging;

namespace jalrofen.apps.diagnostics
{
   partial class timer
   {
      // Runs f, hands back its result and logs (DEBUG) or accumulates how long it took under tag.
      public static void timed<T>(Func<T> f, out T result, string tag, LoggingLevel LoggingLevel) {
         var watch = Stopwatch.StartNew();
         result = f();
         processEnd(tag, LoggingLevel, watch.Elapsed);
      }
   }
}
