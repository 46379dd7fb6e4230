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

namespace ixsavo.view.min.diagrams;

internal class AxialDisplacementDiagramHelper : DiagramViewHelper
{
	public override string   resultsPageName =>
		results_view_keys.displacement_diagram;

	protected override string caption =>
		"Axial displacement actual scale";
protected override ixtaro.drawing.structuredtext.StructuredText structuredCaption =>
	_concatenate("Atualização das escalas da armadura e do deslocamento(atual)",StructuredTextSeparators.LINE_FEED,"Linea...");

	protected override string subcaption =>
		"Deslocamento da Armadura";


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
