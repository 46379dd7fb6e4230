/*
 * Two static get-only properties with no initializer; nothing here assigns them, so each returns
 * the default value of unit_info_data.
 */
using System.Runtime.CompilerServices;

namespace ixtaro.numerics
{
	internal static class CustomUnits
	{
		internal static unit_info_data EuALUnits { [MethodImpl(MethodImplOptions.NoInlining)]
			get; }
		internal static unit_info_data EuAGUnits { [MethodImpl(MethodImplOptions.NoInlining)]
			get; }
	}
}
