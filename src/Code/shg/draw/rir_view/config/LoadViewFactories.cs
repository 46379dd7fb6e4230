/*
 * Holds one static lookup from string keys to deflection load values.
 */
using System.Linq;

namespace ixsavo.view.min.config;

internal static class LoadViewFactories
{
	public static readonly ILookup<string, ixtaro.strings.deflection_loads> loadToStringKeys;
}
