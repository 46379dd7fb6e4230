using System;
using jalrofen.app;

namespace jalrofen.system
{
	/// <summary>Raising the flag runs the action once on the main thread, however often it was raised before that.</summary>
	class FlagDebouncer
	{
		readonly Action action;
		bool raised;

		public FlagDebouncer(Action action) { this.action = action; }

		public void raise()
		{
			if (raised) return;
			raised = true;
			Platform.Current.UIFramework.runOnMainThread(() => { raised = false; action(); });
		}
	}
}
