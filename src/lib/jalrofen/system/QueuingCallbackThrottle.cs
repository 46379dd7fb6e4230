using System;
using System.Threading;

namespace jalrofen.system
{
	// Runs at most one callback per interval: one that comes sooner waits (the latest replaces it) and runs when the interval is over.
	class QueuingCallbackThrottle
	{
		readonly TimeSpan interval;
		readonly object gate = new object();
		DateTime lastRun = DateTime.MinValue;
		Action queued;
		Timer timer;

		public QueuingCallbackThrottle(TimeSpan interval) { this.interval = interval; }
		public QueuingCallbackThrottle(int millis) : this(TimeSpan.FromMilliseconds(millis)) { }

		public QueuingCallbackThrottle controller => this;

		public void invoke(Action a) => processFwd(a);

		public void enqueue() => processFwd(null);

		// Returns true when a ran at once.
		public bool processFwd(Action a)
		{
			lock (gate) {
				var wait = lastRun + interval - DateTime.UtcNow;
				if (wait > TimeSpan.Zero) {
					queued = a;
					timer ??= new Timer(_ => runQueued(), null, wait, Timeout.InfiniteTimeSpan);
					return false;
				}
				lastRun = DateTime.UtcNow;
			}
			a?.Invoke();
			return true;
		}

		// Runs a now, in place of whatever is queued.
		public void force(Action a)
		{
			lock (gate) {
				queued = null;
				timer?.Dispose();
				timer = null;
				lastRun = DateTime.UtcNow;
			}
			a?.Invoke();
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
			a?.Invoke();
		}
	}
}
