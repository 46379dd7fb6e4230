using jalrofen.vectors;
using jalrofen.drawing;
using beamer.common.input;
using ixtaro.numerics;
using beamer.common.render;
using ixsavo.model;
using ixtaro.units.length;

using ixsavo.model.design;

namespace ixsavo.view.beam.length
{
    /// <summary> Handles interaction with the beam length labels.</summary>
    class BeamLengthLabelController : BindableLabelController, IBeamViewLabelController, IBindableLabelController, ISelectableController
    {
        BeamView _beamView;
        public BeamView beamView { set => this._beamView = value; }

        ixsavo.model.design.IBeamSetupModel model => _beamView.beamSetupModel;

        public ixtaro.numerics.value_with_units modelValue => model.beamLength;

        public bool allowEditing => model.isEditable;

        /// <summary> Visually highlights the segment that is affected by this label in the view. </summary>
        public override void invalidate() { }

        /// <summary> Stores the given value in the model. </summary>
        /// <param name="a"> value, which may have been left unfilled </param>
        /// <param name="nonNullableValue"> value as supplied to the next function in the chain. </param>
        /// <param name="units"> units implied by the text. </param>
        public override void writeToModel(double? a, double nonNullableValue, unit_info units)
        {
            double isaValue = units.unsafeToISA(a: a ?? nonNullableValue);
            model.beamLength.predisplayed = model.beamLength.isa = Measures.nonNegativeLength(isaValue);
            model.beamLength.display_unit = units;
        }
    }
}
