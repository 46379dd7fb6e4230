/*
 * Edits a support's spring constant through a numeric label. The value lives in springConstantY of
 * the ConstraintModel behind viewModelController: readFromModel turns it into numpad state and
 * writeToModel stores a new value with units. viewModelController must be set before either call,
 * and onInvalidate before invalidate.
 */
using beamer.model.support;
using jalrofen.vectors;
using ixtaro.drawing.structuredtext;
using ixtaro.numerics;
using Ixsavo.Resources;
using ixsavo.model.common;
using ixsavo.model.design.data_entry_controllers;
using ixsavo.model.design.loads;
using ixsavo.model.support;
using ixsavo.model.support.results;
using ixsavo.view.beam.controller;
using strings = Ixsavo.Resources.Strings;
using static ixsavo.view.beam.ShowPointOnLoadWhenTouchedMixin;
using ixtaro.drawing;
using ixsavo.model.common.results;

namespace ixsavo.view.beam {
	internal class SpringConstantLabelController : BindableLabelController, IBeamObjectLabelController, IBeamViewLabelController, IBindableLabelController, ISelectableController {
		ixsavo.view.beam.controller.LoadOrSupportInteractionController interactionController;
		public LoadOrSupportInteractionController viewModelController {
			get => interactionController;
			set {
				interactionController = value;
			}
		}
        public bool allowEditing { get { return true; } }

        System.Action invalidateValue;
		public System.Action onInvalidate {
			set {
				invalidateValue = value;
			}
		}
		/// <summary>
		/// The cast throws InvalidCastException when the controller's model is not a
		/// ConstraintModel.
		/// </summary>
		ixsavo.model.design.loads.ConstraintModel model { get { return (ixsavo.model.design.loads.ConstraintModel)interactionController.Model; } }
		public override void writeToModel(double? a, double nonNullableValue, ixtaro.numerics.unit_info units) {
            // a wins when given; otherwise nonNullableValue is stored.
            model.springConstantY = value_with_units.fromDouble(a ?? nonNullableValue, units);
        }
        public override ixsavo.view.numpad.NumpadState readFromModel() =>
            model.springConstantY is value_with_units k ? new ixsavo.view.numpad.NumpadState { _value = k.value, units = k.units } : new ixsavo.view.numpad.NumpadState();

        public override void invalidate() {
            // Invoking the delegate while it is unset throws NullReferenceException.
            invalidateValue();
        }
	}

}
