/*
 * Value structs for limiting ratio figures. Each holds a maximum absolute value, an optional limit
 * or allowed value and an optional ratio, and sets them through write-only properties.
 */
using System.Runtime.CompilerServices;
using ixtaro.numerics;
using ixsavo.model;
using ixsavo.model.limits;
using ixtaro.quantities;

namespace ixsavo.view.min.diagrams.model
{
	/// <summary>
	/// Flexure form of the limiting ratio, which also holds the flexure strength breakdown behind
	/// the allowed value.
	/// </summary>
	struct flexure_limiting_ratio_values
	{
		NumericValue maxAbsoluteValue;
		NumericValue? allowedValue;
		NumericValue? ratioValue;
		/// <summary>
		/// As a struct field it starts out as the default value until allowedBreakdown is set.
		/// </summary>
		ixsavo.model.strength.flexure_strength allowedBreakdownValue;

		public NumericValue maxAbsolute { set => maxAbsoluteValue = value; }
		public NumericValue? allowed { set => allowedValue = value; }
		public NumericValue? ratio { set => ratioValue = value; }
		public ixsavo.model.strength.flexure_strength allowedBreakdown { set => allowedBreakdownValue = value; }
	}

	/// <summary>
	/// General limiting ratio with a maximum absolute value, an optional limit and an optional
	/// ratio.
	/// </summary>
	struct limiting_ratio
	{
		NumericValue maxAbsoluteValue;
		NumericValue? limitValue;
		NumericValue? ratioValue;

		public NumericValue maxAbsolute { set => maxAbsoluteValue = value; }
		public NumericValue? limit { set => limitValue = value; }
		public NumericValue? ratio { set => ratioValue = value; }
	}
}
