using ixsavo.model.solver;
using jalrofen.numerics;
using ixtaro.numerics;
using jalrofen.unique;

namespace frame.model.api
{
    internal struct frame_results
    {
        // separately calced to go into compression effective length bracing NA for nodes and members "not applicable"
        public (string? id_node, node_reaction_results_with_units reaction, NumericValue[] fiberStresses)[] nodes { set => _nodes = value; }
        /// <summary>
        /// These arrays are null in a default instance. The setters are write-only, so reads go
        /// through the underscore fields.
        /// </summary>
        public (string? id_node, node_reaction_results_with_units reaction, NumericValue[] fiberStresses)[] _nodes;

        /// <summary>
        /// id_beam is non-nullable, unlike id_node; plots may still be null.
        /// </summary>
        public (string id_beam, beam_reaction_results reaction, ixtaro.frame.model.frame_beam_plots? plots)[] beams { set => _beams = value; }
        public (string id_beam, beam_reaction_results reaction, ixtaro.frame.model.frame_beam_plots? plots)[] _beams;
    }
}
