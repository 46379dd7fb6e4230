using jalrofen.vectors;
using jalrofen.drawing;
using beamer.common.input;
using ixtaro.numerics;
using beamer.common.render;
using ixsavo.model;
using ixtaro.units.length;
using ixsavo.view.numpad;
using ixtaro.drawing.structuredtext;

using ixsavo.model.design;

namespace ixsavo.view.beam.length
{
    /// <summary> Handles interaction with the beam length labels.</summary>
    class BeamLengthLabelController : BindableLabelController, IBeamViewLabelController, IBindableLabelController, ISelectableController
    {
        BeamView _beamView;
        public BeamView beamView { set => this._beamView = value; }

        ixsavo.model.design.IBeamSetupModel model => _beamView.beamSetupModel;

        /// <summary>
        /// With no length set, the default value_with_units is shown.
        /// </summary>
        public ixtaro.numerics.value_with_units modelValue => model.beamLength ?? default;

        public bool allowEditing => _beamView.enableBeamLengthLabel;

        /// <summary> The label's text: the beam's length with its units, and where its top left corner goes. </summary>
        public StructuredText layout => StructuredText.plain(modelValue.toString());
        public Vector labelTopLeft;

        /// <summary> Visually highlights the segment that is affected by this label in the view. </summary>
        public override void invalidate() { _beamView.invalidate(); }

        /// <summary> Stores the given value in the model. </summary>
        /// <param name="a"> value, which may have been left unfilled </param>
        /// <param name="nonNullableValue"> value as supplied to the next function in the chain. </param>
        /// <param name="units"> units implied by the text. </param>
        public override void writeToModel(double? a, double nonNullableValue, unit_info units)
        {
            // An empty entry falls back to nonNullableValue. Negative lengths are clamped to 0, so
            // −2 is stored as 0.
            model.beamLength = value_with_units.fromDouble(System.Math.Max(0, a ?? nonNullableValue), units);
        }

        /// <summary>
        /// The numpad minimum is 0 and exclusive, so zero is not offered as a length there.
        /// </summary>
        public override NumpadState readFromModel() => new NumpadState { _value = modelValue.value, units = modelValue.units, MinValue = value_with_units.fromDouble(0, modelValue.units), minValueIsExclusive = true };
    }
}
