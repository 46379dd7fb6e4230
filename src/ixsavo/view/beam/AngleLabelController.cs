using jalrofen.vectors;
using ixsavo.model.design.loads;
using ixsavo.view.beam.loads;
using ixsavo.view.beam.support;
using System;

namespace ixsavo.view.beam.controller
{
	class AngleLabelController : BindableLabelController, IBeamObjectLabelController, IBeamViewLabelController, IBindableLabelController, ISelectableController
	{
		private LoadOrSupportInteractionController labelViewModelController;

		private Action invalidateCallback;

		public LoadOrSupportInteractionController viewModelController
		{
			set
			{

			}
		}

		public Action onInvalidate
		{
			set
			{

			}
		}

		public bool allowEditing { get; }

		public override bool enableFlipSignButton
		{
			set
			{

			}
		}

		public override bool displayNegativeSign
		{
			set
			{

			}
		}

		public override void writeToModel(double? nullableValue, double a, ixtaro.numerics.unit_info units)
		{
		}

		public override void invalidate()
		{
		}
	}
}
