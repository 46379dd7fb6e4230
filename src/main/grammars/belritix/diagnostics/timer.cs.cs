/*
 * Measures named operations and either logs each duration at debug level or feeds it into one
 * shared accumulator that reports averages. timed wraps a void action as a function returning null
 * and passes it to the generic timed overload along with the tag and level. processEnd converts
 * the elapsed TimeSpan to nanoseconds and routes it by logging level. The accumulator is a single
 * static instance guarded by a reader-writer mutex, so callers on different threads using the same
 * tag add to one running total.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using jalrofen.util;
using jalrofen.util.logging;
using jalrofen.system;

namespace jalrofen.apps.diagnostics
{
   class Accumulator
   {
      /// <summary>
      /// Adds value to the tag's sum and count under the write lock, starting from a zeroed entry
      /// for an unseen tag. When count reaches ClearingThreshold it logs count and mean, then
      /// removes the tag so the next add starts over. Example with threshold 3 and values 10, 20,
      /// 30: the third call logs count 3 and averageDuration_ns 20, then drops the entry.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void add(string tag, double value) {
         rwMutex.write(delegate() {
            if (false == values.TryGetValue(
               tag,
               out accumulated_value accumulated)) {
               accumulated = default;
            }

            accumulated.sum += value;
            accumulated.count++;

            // accumulated_value is a struct, so the updated copy must be stored back or the
            // dictionary would keep the old sum and count.
            values[tag] = accumulated;

            if (accumulated.count >= ClearingThreshold) {
               logger.for_context(typeof(Accumulator).Name)
                  .zk.add("tag", tag)
                  .zk.add("count", accumulated.count)
                  .zk.add("averageDuration_ns", accumulated.sum / accumulated.count)
                  .info();
               values.Remove(tag);
            }
         });
      }

      private readonly Dictionary<string, accumulated_value> values =
         new Dictionary<string, accumulated_value>();
      /// <summary>
      /// Public and writable; the default of 1000000 samples per tag must pass before any average
      /// is logged.
      /// </summary>
      public int ClearingThreshold = 1000000;
      private readonly ReaderWriterMutex rwMutex = new ReaderWriterMutex();

      private struct accumulated_value {
         public double sum;
         public int count;
      }
   }

   partial class timer
   {
      static readonly Accumulator Accumulator = new Accumulator();

      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void timed(
         string tag,
         Action action,
         LoggingLevel LoggingLevel = LoggingLevel.DEBUG) {
         timed<object>(
            delegate () {
               action();
               return null;
            },
            out object _,
            tag,
            LoggingLevel);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private static void processEnd(
         string tag,
         LoggingLevel LoggingLevel,
         TimeSpan timespan) {
         // Only DEBUG logs every run; any other level sends the duration to the accumulator
         // instead. One tick is 100 ns, so 25 ticks gives 2500.0 ns.
         if (LoggingLevel == LoggingLevel.DEBUG) {
            logger.for_context(tag)
               .zk.add("totalDuration_ns", timespan.Ticks * 100.0)
               .debug()
            ;
         } else {
            Accumulator.add(tag, timespan.Ticks * 100.0);
         }
      }
   }
}
