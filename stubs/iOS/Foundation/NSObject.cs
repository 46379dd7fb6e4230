// Part of the iOS stand-in (stubs/iOS): Foundation's NSObject and the main-thread queue it hands work to.
using System;
using System.Collections.Generic;

namespace Foundation
{
    public class NSObject : IDisposable
    {
        public void BeginInvokeOnMainThread(Action action) => MainLoop.post(action);
        public void InvokeOnMainThread(Action action) => MainLoop.post(action);
        public virtual void Dispose() { }
    }

    /// The main thread's run loop: work posted from any thread waits here until UIApplication.Main runs it.
    public static class MainLoop
    {
        static readonly object gate = new object();
        static readonly Queue<Action> queue = new Queue<Action>();
        static readonly List<(DateTime due, long order, Action action)> timers = new List<(DateTime, long, Action)>();
        static long order;

        public static void post(Action action)
        {
            lock (gate) queue.Enqueue(action);
        }

        internal static void postAfter(double seconds, Action action)
        {
            lock (gate) timers.Add((DateTime.UtcNow.AddSeconds(seconds), order++, action));
        }

        /// Runs the queued work, then the timers in the order they fall due, until none is left.
        public static void run()
        {
            while (true) {
                Action next = null;
                lock (gate) {
                    if (queue.Count > 0) {
                        next = queue.Dequeue();
                    } else if (timers.Count > 0) {
                        timers.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.order.CompareTo(b.order));
                        var t = timers[0];
                        var wait = t.due - DateTime.UtcNow;
                        if (wait > TimeSpan.Zero) System.Threading.Thread.Sleep(wait);
                        timers.RemoveAt(0);
                        next = t.action;
                    }
                }
                if (next == null) return;
                next();
            }
        }
    }
}
