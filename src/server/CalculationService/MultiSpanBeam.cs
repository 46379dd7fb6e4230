using beamer.model;
using ixtaro.frame.model;
using ixtaro.numerics;
using aldador;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.solver;

namespace ixsavo.solver;

#nullable enable

record beam_internal_multi_case_output
{
	public ixsavo.model.solver.internal_solver_output baseOutput { get; init; }
	public (string, int, double, node_solution)[] aggregateReactions { get; set; }
	public (load_combination, ixsavo.model.solver.internal_solver_output, frame.model.solver.beam_load[])[] combinations { get; init; }
	public frame.model.api.frame_solver_output_flags flags { get; init; }
	public bool? someLoadsIgnored { get; init; }
	public bool? someConstraintsIgnored { get; init; }
	public bool? anyHorizontalLoads { get; init; }
}

static class MultiSpanBeam
{
}
