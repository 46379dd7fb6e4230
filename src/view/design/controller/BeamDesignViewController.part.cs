using System.Collections.Generic;
using jalrofen.view;

namespace ixsavo.view.design.controller
{
	/// <summary>The load limits the design view shows and sets back (the least combined loads checked for creep and sway), and the screen its alerts show on.</summary>
	partial class BeamDesignViewController
	{
		/// <summary>A load limit by name, in kN; it shows as zero when it rounds to nothing.</summary>
		public record load_limit(string name, double value)
		{
			public bool? isVisuallyNearlyZero => System.Math.Abs(value) < 5e-4;
		}

		/// <summary>The limits set for the design; one not set is at its default, zero.</summary>
		readonly Dictionary<string, double> loadLimits = new Dictionary<string, double>();
		public load_limit getCreepLoadLimit() => new load_limit("creep", loadLimits.GetValueOrDefault("creep"));
		public load_limit getSwayLoadLimit() => new load_limit("sway", loadLimits.GetValueOrDefault("sway"));
		/// <summary>Sets the limit back to its default.</summary>
		public void setDefaultSettings(load_limit limit) => loadLimits.Remove(limit.name);

		/// <summary>The controller of the screen the user sees.</summary>
		public IPortableController portableController => (jalrofen.core.ios.app.IosPlatform.currentVisibleController as NativeIosController)?.portableController;
	}
}
