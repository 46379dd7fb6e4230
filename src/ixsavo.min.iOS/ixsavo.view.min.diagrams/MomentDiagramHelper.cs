using System;
using UIKit;
using Foundation;
using ixsavo.view.min.plot;
using ixsavo.model;
using ixsavo.model.plots;
using ixtaro.numerics;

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
	/// Has no style override and no symbol, so the header text is built from the caption.
	/// </summary>
	class MomentDiagramHelper : DiagramViewHelper
	{
		/// <summary>
		/// Returns the identifier for the results page associated with
		/// this view.
		/// </summary>
		/// <value>The results page identifier.</value>
		public override string resultsPageName { get; }
			= ResultsPages.moment;

		/// <summary>
		/// The diagram's title
		/// </summary>
		protected override string caption
			=> "Bending Moment";

		/// <summary>
		/// A string identifying the diagram component after which this one
		/// is named.
		/// </summary>
		protected override string subcaption
			=> "M";
	}
}
