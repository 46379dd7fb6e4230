using System.Linq;
using jalrofen.vectors;
using ixsavo.view.beam.loads;

namespace ixsavo.view.beam {
    /// <summary>Keeps apart the force glyphs that stand on the same point of the beam: each after the first moves up one load height.</summary>
    internal class mutually_exclusive_labels {
        readonly BeamView beamView;
        public mutually_exclusive_labels(BeamView beamView) { this.beamView = beamView; }

        public Vector verticalRecenteringFor(LoadView load) {
            var same = beamView.loadControllers?.Select(c => c.loadView)
                .Where(v => (v is ForceView || v is DistributedForceView) && System.Math.Abs(v.currentState.screenLoadOrigin.x - load.currentState.screenLoadOrigin.x) < 1)
                .TakeWhile(v => v != load).Count() ?? 0;
            return new Vector(0, -same * beamView.screenLoadHeightInPixels);
        }
    }
}
