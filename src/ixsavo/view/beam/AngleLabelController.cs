/*
 * Binds a numpad label to the angle of the load or support that its interaction controller holds.
 * readFromModel hands the numpad the stored angle. writeToModel stores the edited angle through
 * the beam view's model controller, then has the load controller refresh its markers and view.
 * viewModelController must be set before either call, because both reach the model through it.
 */
using jalrofen.vectors;
using ixsavo.model.design.loads;
using ixsavo.view.beam.loads;
using ixsavo.view.beam.support;
using ixsavo.view.numpad;
using ixtaro.numerics;
using System;

namespace ixsavo.view.beam.controller
{
	class AngleLabelController : BindableLabelController, IBeamObjectLabelController, IBeamViewLabelController, IBindableLabelController, ISelectableController
	{
		private LoadOrSupportInteractionController labelViewModelController;

		private Action invalidateCallback;

		public LoadOrSupportInteractionController viewModelController
		{
			get => labelViewModelController;
			set
			{
				labelViewModelController = value;
			}
		}

		public Action onInvalidate
		{
			set
			{
				invalidateCallback = value;
			}
		}

		public bool allowEditing { get; }

		public override bool enableFlipSignButton
		{
			set
			{
				base.enableFlipSignButton = value;
			}
		}

		public override bool displayNegativeSign
		{
			set
			{
				base.displayNegativeSign = value;
			}
		}

		/// <summary>
		/// Throws an invalid cast if the controller's model has no angle.
		/// </summary>
		HasAngle model => (HasAngle)labelViewModelController.Model;

		/// <summary>Writes the load's angle (in the given angle units).</summary>
		public override void writeToModel(double? nullableValue, double a, ixtaro.numerics.unit_info units)
		{
			var controller = (AbstractLoadOrSupportInteractionController)labelViewModelController;
			// The write runs inside updateModel, which takes the thing out of the design's hash
			// sets while its angle changes. A null value falls back to a.
			controller.beamView.controller.beamViewModelController.updateModel(controller.Model, () => model.angle = value_with_units.fromDouble(nullableValue ?? a, units));
			labelViewModelController.onLabelValueChange();
		}

		public override NumpadState readFromModel()
		{
			// A load with no angle yet opens on the numpad as 0 degrees.
			var angle = model.angle ?? value_with_units.fromDouble(0, base_units.angle_units.degree);
			return new NumpadState { _value = angle.value, units = angle.units };
		}

		public override void invalidate()
		{
			invalidateCallback?.Invoke();
		}
	}
}
