/*
 * Configures the axial force diagram: its results page, plain and structured captions, subcaption,
 * symbol and line style.
 */
using jalrofen.drawing;
using ixtaro.units;
using ixtaro.units.measurements;
using LinearAlgebra;
using ixsavo.config;
using ixsavo.config.sprite_keys;
using ixsavo.structuredtext;
using ixsavo.view.design.diagrams;
using ixsavo.view.design.plot;
using ixsavo.view.design.structure;
using shg;
using shg.structuredtext_beamer;
using static ixtaro.structuredtext.Utility;
using beamer.common.render;
using ixsavo.standards.ecma;
using ixtaro.app;
using jalrofen.vectors;
using ixtaro.crosssection;
using ixtaro.structuredtext;
using ixsavo.conf;
using ixsavo.view.min.config;
using ixsavo.view.min.plot;


namespace ixsavo.view.min.diagrams;

internal class AxialForceDiagramHelper : DiagramViewHelper
{
public const string name = "axial-force";

public override string resultsPageName =>
	ResultsPages.axialForce;

protected override string caption =>
	"Axial Force";

protected override ixtaro.drawing.structuredtext.StructuredText structuredCaption =>
	AxialForceDiagramHelper.symbol;

protected override string subcaption => "Axial force diagram";

/// <summary>
/// The symbol is a bold N with an x script, returned in its strong form.
/// </summary>
public static ixtaro.drawing.structuredtext.StructuredText symbol =>
	_text(_bold("N"),
		_scripts(
			_text(
				"x"
			)
		)
	).strong;

public override void style()
{
	// The base style runs first, and the plot line's settings are replaced afterwards. Whatever
	// the base style set on that line is therefore overwritten by the group's default line
	// settings.
	base.style();
	group.plotLine.settings = group.defaultLineSettings;
}
}
