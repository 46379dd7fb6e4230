using System;
using System.Linq;
using ixsavo.model.design;
using ixsavo.view.design.controller.edit.limits;

namespace ixsavo.view.design.controller
{
	/// <summary>The controller's side of the edits the cards and panels make (see the edit handlers).</summary>
	partial class BeamDesignViewController
	{
		/// <summary>The design's values as the edit handlers read and write them.</summary>
		public DesignViewModel parameters => model;

		/// <summary>Runs an edit of the design, takes it into the history (which persists and recomputes it) and shows it.</summary>
		public void confirmCommitEditCommands(string name, Action edit, bool commitImmediately = false)
		{
			manipulateModel(edit);
			undoHistoryController.acceptUpdate(name, true);
			propgagateParametersChanged();
		}

		public void manipulateModel(Action edit) => modelReadWrite.write(edit);

		/// <summary>The design changed: the canvas, the cards and the side panels show it.</summary>
		public void propgagateParametersChanged()
		{
			syncBeamView();
			model.triggerRedraw();
			refreshRightPanelMaterialAndCrossSection();
		}

		/// <summary>
		/// Unless K was entered by hand, the effective length factors take AISC's recommended value for the beam's ends (a free
		/// end has no support): fixed at both 0.65, fixed and pinned 0.8, pinned at both 1, fixed and free 2.1. A beam free at a
		/// pinned end keeps them.
		/// </summary>
		public void solveKFactor()
		{
			if (model.k_method == k_method.manual || model.design is not BeamAnalysisFile design || design.beamLength is not { } length) return;
			string end(double x) => design.supports?.FirstOrDefault(s => Math.Abs(s.position.ValueInDefaultUnits - x) < 1e-9)?.type switch
			{
				null => "free",
				beamer.common.constants.BCs.STICK_INTO_BEAM => "fixed",
				_ => "pinned",
			};
			decimal? k = string.Join("-", new[] { end(0), end(length.ValueInDefaultUnits) }.OrderBy(e => e)) switch
			{
				"fixed-fixed" => 0.65m,
				"fixed-pinned" => 0.8m,
				"pinned-pinned" => 1m,
				"fixed-free" => 2.1m,
				_ => null,
			};
			if (k != null) model.limits = model.limits with { kx = k, ky = k, kz = k };
		}
	}
}
