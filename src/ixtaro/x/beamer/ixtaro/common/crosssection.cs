/*
 * Declares SectionModelFactory, a class whose only member is an empty public constructor.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using frame.model.solver;
using ixtaro.numerics;
using nv = ixtaro.numerics.NumericValue;

namespace ixtaro.beamer.common.crosssection;

class SectionModelFactory
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public SectionModelFactory() { }
}
