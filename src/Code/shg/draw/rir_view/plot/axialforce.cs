/*
 * Configures the axial displacement diagram: its results page, its captions, and a symbol for
 * display.
 */
using ixtaro.numerics;
using ixtaro.range;
using ixtaro.strings;
using ixtaro.structuredtext;
using ixtaro.units;
using ixsavo.model.plots;
using ixsavo.view.min.Tables;
using ixsavo.view.min.Templates;
using ixsavo.view.min.diagrams;
using ixsavo.view.min.labels;
using static ixtaro.structuredtext.Utility;
using static ixtaro.drawing.structuredtext.Constructor;
using ixtaro.drawing.structuredtext;
using ixsavo.view.min.plot;

namespace ixsavo.view.min.diagrams;

internal class AxialDisplacementDiagramHelper : DiagramViewHelper
{
	public override string   resultsPageName =>
		ResultsPages.axialDisplacement;

	protected override string caption =>
		"Axial displacement actual scale";
protected override ixtaro.drawing.structuredtext.StructuredText structuredCaption =>
	AxialDisplacementDiagramHelper.symbol;

	protected override string subcaption =>
		"Axial displacement diagram";


	/// <summary>
	/// The symbol is a plain u whose script holds an underscore followed by a bold x, all returned
	/// in strong form.
	/// </summary>
	public static ixtaro.drawing.structuredtext.StructuredText symbol =>
		_text("u",
			_scripts(
				_text(
					"_",
					_bold("x")
				)
			)
		).strong;

}
