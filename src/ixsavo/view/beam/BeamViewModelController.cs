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
using System.Collections.Generic;
using beamer.common.constants;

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
				beamView = value;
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
			beamView.designModel = model;
			beamView.beamLength = beamLength;
			beamView.beamAngle = beamRotation;
			// The model must be a BeamAnalysisFile, or this cast throws.
			var design = (BeamAnalysisFile)model;
			var existing = beamView.loadControllers ?? new AbstractLoadOrSupportInteractionController[0];
			// Controllers are reused when their model is the same object, so their views and state
			// survive a rebuild. New objects get new controllers.
			AbstractLoadOrSupportInteractionController controllerOf(IThingOnABeam thing) =>
				existing.FirstOrDefault(c => ReferenceEquals(c.Model, thing)) ?? LoadControllerFactory.create(thing, beamView);
			// Order: supports, then point loads, then distributed loads. A missing set counts as
			// empty.
			var things = (design.supports ?? Enumerable.Empty<ConstraintModel>()).Cast<IThingOnABeam>()
				.Concat(design.pointLoads ?? Enumerable.Empty<LoadModel>())
				.Concat(design.distributedLoads ?? Enumerable.Empty<LoadModelEx>());
			var controllers = things.Select(controllerOf).ToList();
			foreach (var additional in additionalLoads ?? new LoadModel[0])
			{
				var controller = controllerOf(additional);
				// Additional loads are shown as reaction loads and cannot be dragged or edited.
				controller.enableInteraction = false;
				controller.isReactionLoad = true;
				controllers.Add(controller);
			}
			// Things with no view are left off the canvas but stay in the design.
			beamView.loadControllers = controllers.Where(c => c.loadView != null).ToArray();
			// The dragged load is not refreshed, so its on-screen position stays under the finger.
			foreach (var controller in beamView.loadControllers.Where(c => !ReferenceEquals(c.Model, draggingLoad)))
			{
				controller.updatePositionMarkerValues();
				controller.updateViewFromModel();
			}
			beamView.relayout();
		}

		public void addLoadToViewAndModel(IBeamSetupModel model, AbstractLoadOrSupportInteractionController l)
		{
			var design = (BeamAnalysisFile)model;
			switch (l.Model)
			{
				// A missing set is created on first use.
				case ConstraintModel support: (design.supports ??= new HashSet<ConstraintModel>()).Add(support); break;
				case LoadModel load: (design.pointLoads ??= new HashSet<LoadModel>()).Add(load); break;
				case LoadModelEx load: (design.distributedLoads ??= new HashSet<LoadModelEx>()).Add(load); break;
			}
			// Loads without a view are added to the design before this return, so they are not
			// lost.
			if (l.loadView == null) return; // a kind the canvas has no view for is kept in the design only
			beamView.loadControllers = (beamView.loadControllers ?? new AbstractLoadOrSupportInteractionController[0]).Append(l).ToArray();
			l.updatePositionMarkerValues();
			l.updateViewFromModel();
		}

		/// <summary>Takes the load or support off the beam and out of the design.</summary>
		public void removeLoadFromViewAndModel(IBeamSetupModel model, AbstractLoadOrSupportInteractionController l)
		{
			var design = (BeamAnalysisFile)model;
			design.supports?.RemoveWhere(x => ReferenceEquals(x, l.Model));
			design.pointLoads?.RemoveWhere(x => ReferenceEquals(x, l.Model));
			design.distributedLoads?.RemoveWhere(x => ReferenceEquals(x, l.Model));
			// Removal from the design is by reference, not by record equality.
			beamView.loadControllers = beamView.loadControllers.Where(c => c != l).ToArray();
		}

		/// <summary>
		/// Writes to a load or support of the design: the design keeps them in hash sets, which must not hold one while it changes,
		/// so it is taken out for the write and put back after (a thing not in the design yet is only written).
		/// </summary>
		public void updateModel(IThingOnABeam thing, System.Action write)
		{
			var design = (BeamAnalysisFile)beamView.designModel;
			// A null set gives null > 0, which is false, so that set is skipped on re-adding.
			var wasSupport = design.supports?.RemoveWhere(x => ReferenceEquals(x, thing)) > 0;
			var wasLoad = design.pointLoads?.RemoveWhere(x => ReferenceEquals(x, thing)) > 0;
			var wasDistributed = design.distributedLoads?.RemoveWhere(x => ReferenceEquals(x, thing)) > 0;
			// The write happens while the thing is out of every set, so its hash changes do not
			// strand it in a set.
			write();
			if (wasSupport) design.supports.Add((ConstraintModel)thing);
			if (wasLoad) design.pointLoads.Add((LoadModel)thing);
			if (wasDistributed) design.distributedLoads.Add((LoadModelEx)thing);
		}

		/// <summary>An id for a new thing of the type: its type and the first number no other load or support of the design has.</summary>
		public static string newId(IBeamSetupModel model, string type)
		{
			var design = (BeamAnalysisFile)model;
			var ids = new HashSet<string>((design.supports ?? new HashSet<ConstraintModel>()).Select(x => x.id)
				.Concat((design.pointLoads ?? new HashSet<LoadModel>()).Select(x => x.id))
				.Concat((design.distributedLoads ?? new HashSet<LoadModelEx>()).Select(x => x.id)));
			// Numbering starts at 1. If the design holds type+1 and type+2, the result is type+3.
			var n = 1;
			while (ids.Contains(type + n)) n++;
			return type + n;
		}

		/// <summary>
		/// A new load or support of the type at the middle of the beam, in the beam length's units: a support, or a load of one force
		/// (or moment) unit pointing down; a distributed load spans the middle third of the beam.
		/// </summary>
		public static IThingOnABeam newModel(IBeamSetupModel model, string type)
		{
			// With no beam length, positions come from a length of 1 in the default length units.
			var length = model.beamLength ?? value_with_units.fromDouble(1, DistanceLabelControl.defaultLengthUnits);
			value_with_units at(double fraction) => value_with_units.fromDouble(length.value * fraction, length.units);
			var id = newId(model, type);
			switch (type)
			{
				// A point force is -1 kN, so it points down. A moment is +1 kN·m.
				case BCs.POINT_FORCE: return new LoadModel { id = id, type = type, position = at(0.5), magnitude = value_with_units.fromDouble(-1, ForceUnits.KiloNewton.key) };
				case BCs.MOMENT: return new LoadModel { id = id, type = type, position = at(0.5), magnitude = value_with_units.fromDouble(1, MomentUnits.KiloNewtonMeter.key) };
				case BCs.DISTRIBUTED_FORCE:
					var perLength = value_with_units.fromDouble(-1, ForceDensityUnits.KiloNewtonPerMeter.key);
					// For a beam 9 long the load spans 3 to 6.
					return new LoadModelEx { id = id, type = type, position1 = at(1 / 3.0), position2 = at(2 / 3.0), magnitude1 = perLength, magnitude2 = perLength };
				// Any type not matched above is treated as a support.
				default: return new ConstraintModel { id = id, type = type, position = at(0.5) };
			}
		}
	}
}
