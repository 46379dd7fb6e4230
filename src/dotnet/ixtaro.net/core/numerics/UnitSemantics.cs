/*
 * Two lookup tables between unit_semantic string keys and MeasurementType. The public one maps
 * many semantics onto the same type; the private one gives a single semantic for each of five
 * types.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ixtaro.numerics;
using ixtaro.numerics.Semantics;

namespace ixtaro.numerics
{
	internal static class UnitSemanticExtensions
	{
		/// <summary>
		/// Collection initializers call Add, so two unit_semantic values with equal strings would
		/// throw ArgumentException while the type initializes.
		/// </summary>
		public static readonly Dictionary<string, MeasurementType> unitSemanticToMeasurementType = new Dictionary<string, MeasurementType>
		{
			{unit_semantic.dimensionless, MeasurementType.dimensionless},
			{unit_semantic.ft, MeasurementType.length},
			{unit_semantic.in_, MeasurementType.length},
			{unit_semantic.kip, MeasurementType.force},
			{unit_semantic.kion_per_ft, MeasurementType.forceDensity},
			{unit_semantic.kion_per_in, MeasurementType.forceDensity},
			{unit_semantic.m, MeasurementType.length},
			{unit_semantic.cm, MeasurementType.length},
			{unit_semantic.mm, MeasurementType.length},
			{unit_semantic.in4, MeasurementType.inertia},
			{unit_semantic.inch, MeasurementType.length},
			{unit_semantic.lbf, MeasurementType.force},
			{unit_semantic.MN, MeasurementType.force},
			{unit_semantic.N, MeasurementType.force},
			{unit_semantic.mm4, MeasurementType.inertia},
			{unit_semantic.cm4, MeasurementType.inertia},
			{unit_semantic.m4, MeasurementType.inertia}
		};

		/// <summary>
		/// length and length6 both map to m, and force and forceDensity both map to N. area, angle
		/// and inertia have no entry, so an indexer lookup for them throws KeyNotFoundException.
		/// </summary>
		private static readonly Dictionary<MeasurementType, string> measurementTypeToUnitSemantic = new Dictionary<MeasurementType, string>
		{
			{MeasurementType.dimensionless, unit_semantic.dimensionless},
			{MeasurementType.length, unit_semantic.m},
			{MeasurementType.length6, unit_semantic.m},
			{MeasurementType.force, unit_semantic.N},
			{MeasurementType.forceDensity, unit_semantic.N}
		};
	}
}
