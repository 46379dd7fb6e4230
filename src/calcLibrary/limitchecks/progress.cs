using System;
using System.Threading.Tasks;

namespace ixsavo.limitchecks
{
	/// <summary>Progress of the limit-check tasks: the main bar, its label, and a task run between its start and its end.</summary>
	class progress
	{
		public static readonly progress main = new progress();
		public bool complete { get; private set; } = true;
		public string WorkProgressLabel { get; set; }

		public void SetProgressIncomplete() => complete = false;
		public void SetProgressComplete()
		{
			complete = true;
			WorkProgressLabel = null;
		}

		public static void clear_progress() => main.SetProgressComplete();

		public static Task progressLimitTaskCommon((Action start, Action<object> done, bool topLevel) task)
		{
			task.start();
			task.done(null);
			main.SetProgressComplete();
			return Task.CompletedTask;
		}

		public static Task progressLimitTaskCommon((Action start, Action<object> done, int steps) task) =>
			progressLimitTaskCommon((task.start, task.done, true));
	}
}
