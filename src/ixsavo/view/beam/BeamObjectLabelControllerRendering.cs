using System.Runtime.CompilerServices;
using jalrofen.drawing;
using ixsavo.view.beam.loads;

namespace ixsavo.view.beam {
    /// <summary>What the load views read of a value label while they draw it.</summary>
    internal partial class BeamObjectLabelController {
        /// <summary>Whether the label has a value to show, and that value.</summary>
        public bool show_value => text.Length > 0;
        public load_label_value datum => new load_label_value { change = new load_label_change { amount = MarkerValue.value } };

        /// <summary>Whether the label's line down to the beam was drawn this pass, and how far that line is moved sideways.</summary>
        public bool renderedVerticalLine;
        public double adjustedXOffset;

        /// <summary>The pen of the label's line to the beam, in the load colour.</summary>
        public label_pen p(IGraphics g) => new label_pen { color = ixsavo.view.render.app_skin.loads.color, Width = 1 };

        /// <summary>Shows a reaction result (when there is one) in place of the label's own value.</summary>
        public void process_results(results_label? results) {
            resultText = results is results_label r && !r.isEmptyValue ? r.value : null;
        }

        string resultText;
        public override string text => resultText ?? base.text;
    }
}
