/*
 * Stores a process-wide current instance and the configurable unit semantics through write-only
 * setters; the array setter keeps the caller's array reference, so later edits to that array show
 * through.
 */
using System.Runtime.CompilerServices;

using jalrofen.app;
using jalrofen.numerics;
using jalrofen.units.app;
using jalrofen.instrumentation;

namespace ixsavo.view.app
{
	public class UnitSettingsConfiguration
	{
		static UnitSettingsConfiguration _current;
		public static UnitSettingsConfiguration current { set => _current = value; }

		string[] _configurableUnitsSemantics;
		public string[] configurableUnitSemantics { set => _configurableUnitsSemantics = value; }
	}
}
