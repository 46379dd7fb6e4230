using floraltrim;
using jalrofen.math;
using beamer.model;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.design.supports;
using ixsavo.view.beam.loads;
using ixsavo.view.beam.support;
using ixtaro.numerics;
using ixsavo.model.solver.interactions;
using System.Linq;
using jalrofen.system;

namespace ixsavo.view.beam.controller
{
	/// <summary>
	/// This class blits a BeamAnalysisModel into a BeamView. It's called when a solve gets posted
	/// to the BeamView, and it's called when a model gets loaded from file.
	/// It should not be called when an in-place only update happens (like a drag completes).
	/// It should be deprecated at some point, because it is now more convenient to update the BeamView
	/// state in place, but it's nice to keep it around as a single point of source for blitting in a model.
	/// </summary>
	class BeamViewModelController
	{
		/// <summary>
		/// We need a pointer back to the View so we can get at the list where we actually store the BeamView's LoadControllers and SupportControllers. 
		/// </summary>
		private BeamView beamView;
		public BeamView view
		{
			set
			{

			}
		}

		/// <summary>
		/// Updates the view from the current model
		/// </summary>
		/// <param name="beamLength">A value with units, using the the same units as the rest of the app (this will be remembered and applied whenever either (a) you apply the results of a beam analysis or (b) load a model that is saved in legacy, unknown units).</param>
		/// <param name="beamRotation">Defaults to zero. (Null if there is no beam.)</param>
		/// <param name="additionalLoads">Optionally add hypothetical loads.</param>
		public void constructViewFromModel(IBeamSetupModel model, value_with_units beamLength, value_with_units? beamRotation, LoadModel[] additionalLoads = null, IThingOnABeam draggingLoad = null)
		{
		}

		public void addLoadToViewAndModel(IBeamSetupModel model, AbstractLoadOrSupportInteractionController l)
		{
		}
	}
}
