using System.Globalization;
using ixtaro.numerics;

namespace ixsavo.model.aspects
{
	/// <summary>How the beam's deflections read in text.</summary>
	internal static class beam_desc_deflection
	{
		/// <summary>"δ = " and the deflection (given in meters) in the units, on one line or with the value on a line of its own.</summary>
		public static string deflectionForTextContent(double deflectionInMeters, unit_info units, bool padWithLineBreaks)
		{
			var value = value_with_units.fromDouble(deflectionInMeters, LengthUnits.Meter.key).convertTo(units);
			return "\u03b4 =" + (padWithLineBreaks ? "\n" : " ") + value.value.ToString("G4", CultureInfo.InvariantCulture) + " " + units.name();
		}
	}
}
