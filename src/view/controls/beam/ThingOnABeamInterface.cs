using System.Runtime.CompilerServices;

using jalrofen.drawing;
using jalrofen.vectors;
using beamer.common.render;
using ixtaro.numerics;

using ixsavo.view.design;
using ixsavo.view.design.plots;
using ixsavo.view.numpad;

namespace ixsavo.view.beam
{
	/// <summary>
	/// Interface for <see cref="BeamObjectLabelController" />, <see cref="BeamLabelHoist" />, and
	/// <see cref="BeamView.markerController" />, which are the only classes that should implement
	/// this interface.
	/// </summary>
	interface IBindableLabelController
	{
		
		/// <summary>
		/// Binds the data value(s) underlying the numeric text, which includes
		/// the text value itself but also any different unit settings and parenthetical
		/// and angle symbols and whatnot.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		NumpadState readFromModel();

		/// <summary>
		/// Label and label differ only in case. Both are members, so every implementer supplies
		/// each one.
		/// </summary>
		Label Label {get;}

		/// <summary>
		/// Corresponds to a change of value that can affect the displayed value of an associated
		/// <see cref="Label" />. Unit settings for the value are respected and documented
		/// elsewhere, but this method is still relevant, even if only meant to be called when
		/// the model value has actually changed since the label was assigned. This is because,
		/// due to the way markers are drawn, updating any aspect of any marker can touch the jigger
		/// states of all the other markers and therefore affect the labels for all of them.
		/// </summary>
		value_with_units MarkerValue {get;set;}

		/// <summary>The label's value as the length labels lay it out, the label itself (lower-case spelling), where along the
		/// beam it is (its share of the length times the span given), and its units' symbol.</summary>
		marker_model model {get;}
		Label label {get;}
		/// <summary>
		/// The caller gives the span to scale into. For example, a share of 0.25 on an 8 m span
		/// gives 2 m.
		/// </summary>
		double LocationInWorldX(double span);
		string nextModelUnitsFormattedAsLabel {get;}
	}
}
