using beamer.model;
using ixtaro.frame.model;
using ixtaro.numerics;
using aldador;
using ixsavo.model.calculation;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.solver;
using System;
using System.Linq;
using beamer.common.constants;
using frame.model.solver;
using ixtaro.frame.model;
using ixsavo.equations;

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
	static NumericValue nv(double value) => new(value, 0);

	/// <summary>What a support holds: x along the beam, y across it, z its rotation.</summary>
	static (bool x, bool y, bool z) restraint(string type) => type switch
	{
		BCs.STICK_INTO_BEAM => (true, true, true),
		BCs.HINGE => (true, true, false),
		BCs.PUSH_PULL_SUPPORT or BCs.HORIZONTAL_ROLLER_SUPPORT or BCs.VERTICAL_ROLLER_SUPPORT => (false, true, false),
		_ => (false, false, false),
	};

	/// <summary>
	/// Solves the beam by the stiffness method over its spans (the frame solver): a node at each end of the beam and at
	/// each support, a span between each two. A gerber hinge releases the moment at its node; a spring support is a
	/// link of its stiffness to the ground; when no support holds the beam along its axis, the first one does. Each
	/// span's equations then follow its loads from the forces and displacements at its left end.
	/// </summary>
	public static internal_solver_output solve(primitive_solver_input input)
	{
		var (L, E, I, A) = (input.beamLength, input.E, input.I, input.A);
		// Supports outside 0..L are dropped here, so they take no part in the solve and report no
		// reactions.
		var supports = input.constraints.Where(c => c.position >= 0 && c.position <= L).ToArray();
		// The node positions are the supports plus both beam ends, de-duplicated by exact equality
		// and sorted. Supports at 3, 3 and 10 on L = 10 give nodes 0, 3 and 10.
		var xs = supports.Select(c => c.position).Append(0).Append(L).Distinct().OrderBy(x => x).ToArray();
		// Without any axial hold the stiffness system is singular along the beam, so the first
		// non-gerber support is held axially. This stays null when every support is a gerber.
		var pin = supports.Any(c => restraint(c.type).x) ? null : supports.FirstOrDefault(c => c.type != BCs.GERBER);
		var nodes = xs.Select(x =>
		{
			// Supports are matched to a node by exact position; the settlement taken is the first
			// non-null one among them.
			var at = supports.Where(c => c.position == x).ToArray();
			return new node
			{
				x = x,
				restraintX = at.Any(c => restraint(c.type).x || c == pin),
				restraintY = at.Any(c => restraint(c.type).y),
				restraintZRotation = at.Any(c => restraint(c.type).z),
				settlementY = at.Select(c => c.settlementY).FirstOrDefault(s => s != null),
			};
		}).ToList();
		// There is one span between each pair of neighbouring nodes. With L = 0 and no supports
		// there is a single node and no spans.
		var spans = Enumerable.Range(0, xs.Length - 1).ToArray();
		// The hinge goes on a span's right end, so a gerber at the beam's end L releases nothing.
		var beams = spans.Select(i => new beam_input
		{
			node0 = i, node1 = i + 1, E = nv(E), I = nv(I), area = nv(A),
			hinge1 = xs[i + 1] < L && supports.Any(c => c.type == BCs.GERBER && c.position == xs[i + 1]),
		}).ToList();
		var loads = spans.Select(i => loadsOn(input.loads, xs[i], xs[i + 1], i == spans.Length - 1)).ToArray();
		foreach (var spring in supports.Where(c => c.type == BCs.SPRING && c.springConstant > 0))
		{
			// Springs are added after the span nodes so node indices i and i+1 still match spans.
			// The ground node sits 1 below and is fully fixed, and the link is hinged at both
			// ends. With E = k, A = 1 and length 1, its axial stiffness EA/L is k.
			nodes.Add(new node { x = spring.position, y = -1, restraintX = true, restraintY = true, restraintZRotation = true });
			beams.Add(new beam_input { node0 = nodes.Count - 1, node1 = Array.IndexOf(xs, spring.position), hinge0 = true, hinge1 = true, E = nv(spring.springConstant), I = nv(1), area = nv(1) });
		}
		var solution = ixtaro.frame.solver.solver.solve(new frame_input { nodes = nodes.ToArray(), beams = beams.ToArray(), loads = loads });
		// If the frame solver gives no solution, a failure flag is returned with empty subproblems
		// and reactions.
		if (solution is not { } s)
			return new internal_solver_output { solverFailure = true, subProblems = [], supportReactionsV2 = [] };

		bool free(double x) => !supports.Any(c => c.position == x && c.type != BCs.GERBER);
		return new internal_solver_output
		{
			subProblems = spans.Select(i =>
			{
				// Only each span's left-end forces and its local displacements are handed on; the
				// rest of the span follows from its loads.
				var (ends, d) = (s.beams[i].reactions._0, s.beams[i].stiffness_displacements.localNodeDisplacements);
				var eqs = EquationPartitioner.partition(xs[i], xs[i + 1] - xs[i], loads[i],
					(-ends.fx.value, ends.fy.value, -ends.mz.value, d[0].value, d[1].value, d[2].value), E, I, A);
				return new equation_source(xs[i], xs[i + 1], E, I, xs[i + 1] - xs[i], i == spans.Length - 1,
					i == 0 && free(xs[0]) || i == spans.Length - 1 && free(L), eqs);
			}).ToArray(),
			supportReactionsV2 = supports.Select(c =>
			{
				var n = Array.IndexOf(xs, c.position);
				var at = s.nodes[n];
				// Gerber hinges report zero reactions. A spring reports -k·dy rather than the node
				// force, so k = 1000 with dy = -0.002 gives fy = 2.
				var held = c.type != BCs.GERBER;
				return (c.id, n, c.position, new column_beam_node_results
				{
					fx = held ? at.fx : nv(0),
					fy = nv(c.type == BCs.SPRING ? -c.springConstant * at.dy.value : held ? at.fy.value : 0),
					mz = held ? at.mz : nv(0),
					displacements = [at.dx, at.dy, at.rz],
				});
			}).ToArray(),
		};
	}

	/// <summary>The loads on the span from <paramref name="left"/> to <paramref name="right"/>, placed from its left end
	/// (a point load on a support belongs to the span to its right, or to the last one at the beam's end).</summary>
	static beam_load[] loadsOn(beam_load[] loads, double left, double right, bool last)
	{
		// A point load exactly on an interior node belongs to the span on its right. Only the last
		// span takes loads at its right end.
		bool within(double x) => x >= left && (x < right || last && x == right);
		NumericValue at(double x) => nv(x - left);
		return loads.SelectMany(load => load switch
		{
			beam_force_load p when within(p.position.value) => [p with { position = at(p.position.value) }],
			beam_moment_load m when within(m.position.value) => [m with { position = at(m.position.value) }],
			beam_distributed_load d when d.position.value < right && d.position2.value > left && d.position2.value > d.position.value =>
				new beam_load[] { part(d, Math.Max(d.position.value, left), Math.Min(d.position2.value, right), left) },
			_ => [],
		}).ToArray();
	}

	/// <summary>The part of a distributed load from a to b, its intensity taken along it.</summary>
	static beam_distributed_load part(beam_distributed_load d, double a, double b, double left)
	{
		// The intensity is interpolated linearly along the load. For 2 to 6 over 0..4, a cut at 1
		// gives 3. The divisor is never zero because loadsOn passes only loads with position2 >
		// position.
		double w(double x) => d.magnitude.value + (d.magnitude2.value - d.magnitude.value) * (x - d.position.value) / (d.position2.value - d.position.value);
		return d with { position = nv(a - left), position2 = nv(b - left), magnitude = nv(w(a)), magnitude2 = nv(w(b)) };
	}
}
