/*
 * Result records for the frame editor after an analysis: per node its reactions and displacements,
 * per beam its end loads and plots, and per connection the beam design its beam editor opens.
 */
using System.Runtime.CompilerServices;

using jalrofen.vectors;
using jalrofen.util;
using ixtaro.numerics;
using ixtaro.frame.model;
using ixtaro.util;

using ixsavo.app;
using ixsavo.entry;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.solver;
using ixsavo.util;
using ixsavo.view.design;
using ixsavo.view.design.plot.bottomruler;
using ixsavo.entry.messages;
using ixsavo.util.errors;
using ixsavo.view.analytics;

using frame.view.editor.render;

namespace frame.model.api
{
	struct editor_frame_results
	{
		public editor_node_results[] nodes {get;set;}
		/// <summary>
		/// Pairs of beam id and results in an array rather than a dictionary, so entries keep their
		/// order and nothing here stops one id appearing twice.
		/// </summary>
		public (string id, editor_beam_results results)[] beams {get;set;}
		/// <summary>Each connection's beam design, as the frame's analysis leaves it for its beam editor.</summary>
		public (string connectionId, BeamAnalysisModel model)[] results1ds {get;set;}
	}
	struct editor_node_results
	{
		public string id {get;set;}
		/// <summary>
		/// Each of the three reaction components is nullable, so a node can leave any of them
		/// unset.
		/// </summary>
		public (value_with_units? f1, value_with_units? f2, value_with_units? f3) reactions {get;set;}
		/// <summary>
		/// Unlike the reactions, both displacements are required values.
		/// </summary>
		public (value_with_units dx, value_with_units dy) displacements {get;set;}
	}
	struct editor_beam_results
	{
		public (LoadModel fixedBaseA, LoadModel fixedBaseB, LoadModel simpleBasePoint)? a {get;set;}
		public (LoadModel fixedBaseA, LoadModel fixedBaseB, LoadModel simpleBasePoint)? b {get;set;}
		/// <summary>
		/// Nullable, so a beam's results can come without plots.
		/// </summary>
		public editor_beam_plots? plots {get;set;}
	}
}
