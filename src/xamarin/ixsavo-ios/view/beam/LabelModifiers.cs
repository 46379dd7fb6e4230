using ixtaro.numerics;

namespace ixsavo.view.beam {
	/// <summary>Changes made to a label's text before it is shown.</summary>
	internal static class LabelModifiers {
		public static class Units {
			/// <summary>Marks the place of the units ("#") after the text when the label shows units.</summary>
			public static void impose(string units, ref string text) {
				// A thin space, so the units sit close to the text. Null or empty units leave the
				// text as it was.
				if (!string.IsNullOrEmpty(units)) text += "\u2009#";
			}
		}
	}

	/// <summary>The names of the length units labels fall back to.</summary>
	internal static class position_units {
		public static string length_si_tag => LengthUnits.Meter.key.nameId;
	}

	/// <summary>
	/// insertUnits replaces every "#", including any the text already had.
	/// </summary>
	internal static class LabelTextExtensions {
		/// <summary>The text with the units' symbol at the place marked "#".</summary>
		public static string insertUnits(this string text, string unitsTag) => text.Replace("#", new unit_info { nameId = unitsTag }.name());
	}

	/// <summary>What a length label shows: its value, that value's share of the beam's length, and its place among the load's labels.</summary>
	internal class marker_model {
		readonly value_with_units value;
		readonly double beamLengthInDefaultUnits;
		public int index;

		public marker_model(value_with_units value, double beamLengthInDefaultUnits) {
			this.value = value;
			this.beamLengthInDefaultUnits = beamLengthInDefaultUnits;
		}

		/// <summary>
		/// This is in the value's own units, not converted.
		/// </summary>
		public double Value => value.value;
		/// <summary>
		/// Zero when the beam length is not positive or the value has no unit name, so it never
		/// divides by zero. 2 m on an 8 m beam gives 0.25.
		/// </summary>
		public double FractionOfTotalLength => beamLengthInDefaultUnits > 0 && value.units.nameId != null ? value.convertTo(DistanceLabelControl.defaultLengthUnits).value / beamLengthInDefaultUnits : 0;
		public value_with_units ValueInXUnits() => value;
	}
}
