using System;
using System.Threading;

namespace jalrofen.system
{
	// Runs at most one callback per interval, one at a time: the latest one handed in is kept, and runs at once when the
	// interval is over (its caller runs it, through force), else when the interval ends.
	class QueuingCallbackThrottle
	{
		readonly TimeSpan interval;
		/// <summary>
		/// Two locks: gate guards the fields and is never held while a callback runs; running lets
		/// only one callback run at a time.
		/// </summary>
		readonly object gate = new object(), running = new object();
		/// <summary>
		/// MinValue, so the first call finds the interval already over.
		/// </summary>
		DateTime lastRun = DateTime.MinValue;
		Action queued;
		Timer timer;

		public QueuingCallbackThrottle(TimeSpan interval) { this.interval = interval; }
		public QueuingCallbackThrottle(int millis) : this(TimeSpan.FromMilliseconds(millis)) { }

		public QueuingCallbackThrottle controller => this;

		// Runs a at once when the interval is over, else when it ends (unless another comes first).
		public void invoke(Action a)
		{
			if (processFwd(a)) force(null);
		}

		public void enqueue() { if (processFwd(null)) force(null); }

		// Keeps a as the one to run. Returns true when the interval is over: the caller runs it now (force); else it runs when the interval ends.
		public bool processFwd(Action a)
		{
			lock (gate) {
				if (a != null) queued = a;
				var wait = lastRun + interval - DateTime.UtcNow;
				if (wait <= TimeSpan.Zero) return true;
				// Only one timer at a time; later calls within the interval just replace queued.
				timer ??= new Timer(_ => runQueued(), null, wait, Timeout.InfiniteTimeSpan);
				return false;
			}
		}

		// Runs now the one kept, else a, in place of waiting.
		public void force(Action a)
		{
			lock (gate) {
				// The kept callback wins over a.
				a = queued ?? a;
				queued = null;
				timer?.Dispose();
				timer = null;
				lastRun = DateTime.UtcNow;
			}
			// This runs outside gate, so other threads can queue while the callback runs.
			run(a);
		}

		void runQueued()
		{
			Action a;
			lock (gate) {
				a = queued;
				queued = null;
				timer?.Dispose();
				timer = null;
				lastRun = DateTime.UtcNow;
			}
			run(a);
		}

		// One at a time, so that what a callback hands on comes in the order the callbacks were run.
		void run(Action a)
		{
			// a is null when nothing was kept (enqueue with an empty queue); then nothing runs.
			lock (running) a?.Invoke();
		}
	}
}
