/*
 * Gathers one load case's results: equation partitions, plot segments per span, combined plots and
 * constraint reactions keyed by string. Frame beam reactions can be assigned from outside but are
 * readable only within the record.
 */
using System.Collections.Generic;

using ixsavo.model.design.loads;
using ixsavo.model.equations;
using ixsavo.model.plots;
using ixsavo.model.solver;

namespace ixsavo.model.calculation {
    internal record single_case_results {
        public EquationPartition[] equations { get; init; }
        public plot_segment[] plotsBySpan { get; init; }
        public ixsavo.model.plots.plots plots { get; init; }
        public Dictionary<string, constraint_result_models> constraintReactions { get; init; }

        public LoadModel[] frameBeamReactions { private get; set; }
    }
}
