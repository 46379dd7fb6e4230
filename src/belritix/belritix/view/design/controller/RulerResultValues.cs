using ixtaro.numerics;
using ixsavo.val;

namespace ixsavo.val
{
	/// <summary>A number in its units (none: a pure number).</summary>
	struct measure
	{
		public double value;
		public unit_info units;

		public measure(double value, unit_info units)
		{
			this.value = value;
			this.units = units;
		}

		public static implicit operator double(measure m) => m.value;
	}

	static class measure_extensions
	{
		/// <summary>The number as a measure with no units.</summary>
		public static measure unlabeled(this double value) => new measure(value, default);
		/// <summary>The measure's number with no units.</summary>
		public static measure unlabeled(this measure m) => m.value.unlabeled();
	}

	enum number_value_format { normal }

	/// <summary>A number the screen shows, and how it is written.</summary>
	struct number_value_info
	{
		public readonly measure value;
		public readonly number_value_format format;

		public number_value_info(measure value, number_value_format format)
		{
			this.value = value;
			this.format = format;
		}
	}
}

namespace limitstate_shared.limitstate_shared.elements
{
	/// <summary>The values one of the screen's elements shows where the ruler stands: the element, the value's name and its numbers.</summary>
	struct horizontal_ruler_result_element
	{
		public readonly string elementId, attributeId;
		public readonly number_value_info[] values;

		public horizontal_ruler_result_element(string elementId, string attributeId, number_value_info[] values)
		{
			this.elementId = elementId;
			this.attributeId = attributeId;
			this.values = values;
		}
	}
}

namespace ixsavo.view.design.driver
{
	/// <summary>The commands under which the screen's values are updated.</summary>
	static class DesignEditCommands
	{
		public const string update_demand_ruler_safety = "update_demand_ruler_safety";
	}
}

namespace ixtaro.equations
{
	/// <summary>The ids of the design's equations that are evaluated along the beam.</summary>
	static class EquationIdsIxsavo
	{
		public const string max_internal_stress = "max_internal_stress";
	}
}
