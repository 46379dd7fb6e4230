using System;
using UIKit;
using Foundation;
using ixsavo.view.min.plot;
using ixsavo.model;
using ixsavo.model.plots;
using ixtaro.numerics;
using ixtaro.drawing.structuredtext;

using jalrofen.drawing.paths_model;
using jalrofen.drawing.canvas;
using jalrofen.drawing;
using jalrofen.config;
using jalrofen.app;


using static System.Math;
using static jalrofen.drawing.paths_model.PathsUtility;

using Paths = ixsavo.view.min.plot.Paths;

namespace ixsavo.view.min.diagrams
{
	/// <summary>
	/// Has no style override, so the empty base style() applies.
	/// </summary>
	class DeflectionDiagramHelper : DiagramViewHelper
	{
		/// <summary>
		/// Returns the identifier for the results page associated with
		/// this view.
		/// </summary>
		/// <value>The results page identifier.</value>
		public override string resultsPageName { get; }
			= ResultsPages.deflection;

		/// <summary>
		/// The diagram's title
		/// </summary>
		protected override string caption
			=> "Deflection";

		/// <summary>
		/// The header shows the δ symbol instead of building text from the caption "Deflection".
		/// </summary>
		protected override StructuredText structuredCaption
			=> DeflectionDiagramHelper.symbol;

		/// <summary>
		/// A string identifying the diagram component after which this one
		/// is named.
		/// </summary>
		protected override string subcaption
			=> "δ";


		/// <summary>
		/// Returns the diagram symbol, structured to format in math type.
		/// </summary>
		/// <value>The symbol.</value>
		public static StructuredText symbol
			=> new StructuredText { "δ" };
	}
}
