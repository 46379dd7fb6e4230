using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using ixtaro.frame.model;
using ixtaro.numerics;

namespace ixtaro.frame.solver;

using global::frame.model.solver;
using nv = NumericValue;
using vector = NumericVector;
using ma = Matrix;

[SuppressMessage("ReSharper", "ParameterTypeCanBeEnumerable.Local")]
[SuppressMessage("Performance", "CA1859:Use concrete types when possible for improved performance", Justification = "<--OK>")]
internal class solver
{
	/// <summary>
	/// Solves the frame by the direct stiffness method: each beam's stiffness, with its hinges (and their springs)
	/// condensed out, is turned to global axes and assembled; the loads on the beams reach the nodes as fixed-end
	/// forces; the node restraints and settlements are applied and the nodes' displacements solved, from which follow
	/// the beams' end forces (local axes: x from node0 to node1, y across, acting on the beam) and the nodes'
	/// reactions. Null when the frame cannot stand (its stiffness matrix is singular).
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static frame_solution? solve(in frame_input model)
	{
		// `model` is an `in` parameter, and a lambda cannot capture one. The beams' Select below
		// captures this copy instead.
		var frame = model;
		// Each node has three unknowns: x, y and rotation, at indices 3n, 3n+1 and 3n+2. For
		// example, 4 nodes give a 12×12 system.
		var count = 3 * model.nodes.Length;
		var stiffnessMatrix = ma.zeros(count, count);
		var load = new vector(count);
		var states = new beam_solver_internal_state[model.beams.Length];
		for (var b = 0; b < states.Length; b++)
		{
			var beam = model.beams[b];
			// A beam with no entry in `loads`, or any beam when `loads` is null, is solved with no
			// loads.
			states[b] = stateOfBeam(model, beam, model.loads?.ElementAtOrDefault(b) ?? []);
			addStiffnessOfBeam(beam, states[b], ref stiffnessMatrix);
			// The fixed-end forces are turned to global axes by Rᵀ. The nodes carry their negative
			// as the equivalent load.
			var fixedEnd = ma.multiply(ma.transpose(states[b].rotationMatrix), values(states[b].displacementForces));
			for (var k = 0; k < 6; k++) add(load, dofOf(beam, k), -fixedEnd[k].value);
		}
		for (var n = 0; n < model.nodes.Length; n++)
		{
			// Node loads are in global axes, and a null load counts as zero.
			add(load, 3 * n, model.nodes[n].fx ?? 0);
			add(load, 3 * n + 1, model.nodes[n].fy ?? 0);
			add(load, 3 * n + 2, model.nodes[n].momz ?? 0);
		}
		// The rows are copied before the restraints overwrite entries, because the reactions need
		// K·d with the stiffness as assembled.
		var unrestrained = stiffnessMatrix.Select(row => row.ToArray()).ToArray();
		// This snapshot is taken before the restraints replace the load at each restrained index.
		var applied = values(load);
		for (var n = 0; n < model.nodes.Length; n++)
			applyRestraintsOfNode(model, ref stiffnessMatrix, model.nodes[n], n, ref load);

		// a node's rotation that no beam resists (all hinged there) and nothing loads stays at zero
		for (var i = 0; i < count; i++)
			if (load[i].value == 0 && stiffnessMatrix[i].All(k => k.value == 0)) stiffnessMatrix[i][i] = new nv(1, 0);

		var displacements = ma.solve(stiffnessMatrix, values(load));
		if (displacements == null) return null;
		var forces = ma.multiply(unrestrained, displacements);
		// A reaction is only reported in a restrained direction: K·d minus the load applied there,
		// which includes the beams' fixed-end share. Free directions report 0.
		nv reaction(bool restrained, int i) => new(restrained ? forces[i].value - applied[i].value : 0, 0);

		return new frame_solution
		{
			nodes = model.nodes.Select((node, n) => new node_solution
			{
				fx = reaction(node.restraintX, 3 * n),
				fy = reaction(node.restraintY, 3 * n + 1),
				mz = reaction(node.restraintZRotation, 3 * n + 2),
				dx = displacements[3 * n],
				dy = displacements[3 * n + 1],
				rz = displacements[3 * n + 2],
			}).ToArray(),
			beams = model.beams.Select((beam, b) => solutionOfBeam(beam, states[b], lengthOf(frame, beam), displacements)).ToArray(),
		};
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static void addStiffnessOfBeam(in beam_input beam, in beam_solver_internal_state state, ref nv[][] stiffnessMatrix)
	{
		// Rᵀ·k·R turns the condensed local stiffness into global axes.
		var global = ma.multiply(ma.transpose(state.rotationMatrix), ma.multiply(state.stiffnessMatrix, state.rotationMatrix));
		for (var i = 0; i < 6; i++)
			for (var j = 0; j < 6; j++)
			{
				// Entries are summed, so beams meeting at a node add their stiffness there.
				ref var k = ref stiffnessMatrix[dofOf(beam, i)][dofOf(beam, j)];
				k = new nv(k.value + global[i][j].value, 0);
			}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static void applyRestraintsOfNode(in frame_input model, ref NumericValue[][] stiffnessMatrix, in node node, in int nodeIndex, ref vector load)
	{
		// Rotation has no settlement, so a restrained rotation is always held at 0. A settlement
		// in an unrestrained direction is ignored.
		foreach (var (restrained, settlement, d) in new[] { (node.restraintX, node.settlementX, 0), (node.restraintY, node.settlementY, 1), (node.restraintZRotation, null, 2) })
		{
			if (!restrained) continue;
			var i = 3 * nodeIndex + d;
			var value = settlement ?? 0;
			for (var j = 0; j < load.Count; j++)
			{
				// The known value moves to the right-hand side while column i still holds its
				// stiffness. Zeroing it first would drop the settlement's effect on the other
				// unknowns.
				add(load, j, -stiffnessMatrix[j][i].value * value);
				stiffnessMatrix[i][j] = stiffnessMatrix[j][i] = new nv(0, 0);
			}
			// The 1 on the diagonal with load = value forces d_i = value and keeps the matrix
			// symmetric.
			stiffnessMatrix[i][i] = new nv(1, 0);
			load[i] = new nv(value, 0);
		}
	}

	/// <summary>
	/// The beam in local axes: springMatrix is its stiffness over its end displacements and its hinged ends' own
	/// rotations (6 and 7), tied to the nodes' rotations by the end springs; stiffnessMatrix and displacementForces are
	/// the stiffness and fixed-end forces left at the nodes once those rotations are condensed out.
	/// </summary>
	static beam_solver_internal_state stateOfBeam(in frame_input model, in beam_input beam, beam_load[] loads)
	{
		var (a, b) = (model.nodes[beam.node0], model.nodes[beam.node1]);
		var length = lengthOf(model, beam);
		// Nodes at the same point give length 0, and then c and s are NaN.
		var (c, s) = ((b.x - a.x) / length, (b.y - a.y) / length);
		var rotationMatrix = ma.zeros(6, 6);
		for (var e = 0; e < 6; e += 3)
		{
			// Each end block is [c s 0; −s c 0; 0 0 1], which takes global to local. For a beam
			// pointing up, c = 0 and s = 1, so local x is global y.
			rotationMatrix[e][e] = rotationMatrix[e + 1][e + 1] = new nv(c, 0);
			rotationMatrix[e][e + 1] = new nv(s, 0);
			rotationMatrix[e + 1][e] = new nv(-s, 0);
			rotationMatrix[e + 2][e + 2] = new nv(1, 0);
		}
		var fixedEnd = fixedEndForces(loads, length);
		var (springs, expandedForces) = expanded(beam, bodyStiffness(beam, length), fixedEnd);
		var k = springs.Select(row => row.Select(v => v.value).ToArray()).ToArray();
		var f = expandedForces.Select(v => v.value).ToArray();
		// This is static condensation: each hinge's own rotation row r is eliminated from the
		// other rows. `k` and `f` are copies, so `springs` keeps the full 8×8.
		foreach (var r in hingeRotations(beam))
			for (var i = 0; i < 8; i++)
			{
				if (i == r) continue;
				// k[r][r] holds the beam's 4EI/L plus any spring, so it is nonzero whenever EI/L
				// is.
				var factor = k[i][r] / k[r][r];
				for (var j = 0; j < 8; j++) k[i][j] -= factor * k[r][j];
				f[i] -= factor * f[r];
			}
		var displacementForces = new vector(6);
		for (var i = 0; i < 6; i++) displacementForces[i] = new nv(f[i], 0);
		return new beam_solver_internal_state(
			k.Take(6).Select(row => row.Take(6).Select(v => new nv(v, 0)).ToArray()).ToArray(),
			springs, rotationMatrix, fixedEnd, displacementForces);
	}

	static beam_solution solutionOfBeam(in beam_input beam, beam_solver_internal_state state, double length, nv[] displacements)
	{
		var global = new nv[6];
		for (var i = 0; i < 6; i++) global[i] = displacements[dofOf(beam, i)];
		// R·global gives the end displacements in local axes.
		var local = ma.multiply(state.rotationMatrix, global);
		var hinges = hingeRotations(beam).ToArray();
		if (hinges.Length > 0)
		{
			// the hinged ends turn so that their springs balance the beam: K_hh rotations = -(f_h + K_hn local)
			var (_, forces) = expanded(beam, bodyStiffness(beam, length), state.localAppliedLoads);
			var rhs = hinges.Select(h => new nv(-forces[h].value - Enumerable.Range(0, 6).Sum(j => state.springMatrix[h][j].value * local[j].value), 0)).ToArray();
			var rotations = ma.solve(hinges.Select(h => hinges.Select(g => state.springMatrix[h][g]).ToArray()).ToArray(), rhs);
			// Own rotation 6 replaces local slot 2 and 7 replaces slot 5. The end forces then use
			// the beam's end rotation, not the node's.
			for (var i = 0; i < hinges.Length; i++) local[hinges[i] == 6 ? 2 : 5] = rotations[i];
		}
		var stiffness = bodyStiffness(beam, length);
		// This uses the uncondensed fixed-end forces, because `local` now holds the hinges' own
		// rotations.
		var ends = ma.multiply(stiffness, local).Select((v, i) => new nv(v.value + state.localAppliedLoads[i].value, 0)).ToArray();
		return new beam_solution
		{
			reactions = (new node_reaction_results { fx = ends[0], fy = ends[1], mz = ends[2] },
				new node_reaction_results { fx = ends[3], fy = ends[4], mz = ends[5] }),
			length = new nv(length, 0),
			stiffness_displacements = new stiffness_displacements { localNodeDisplacements = local, stiffnessMatrix = stiffness },
		};
	}

	static nv[][] bodyStiffness(in beam_input beam, double length)
	{
		// Only .value is used. Every result the solver builds has an errorReference of 0.
		var (ea, ei) = (beam.E.value * beam.area.value, beam.E.value * beam.I.value);
		var (l, l2, l3) = (length, length * length, length * length * length);
		// Example with L = 2 and EI = 8: 12EI/L³ = 12, 6EI/L² = 12, 4EI/L = 16 and 2EI/L = 8.
		double[][] k =
		[
			[ea / l, 0, 0, -ea / l, 0, 0],
			[0, 12 * ei / l3, 6 * ei / l2, 0, -12 * ei / l3, 6 * ei / l2],
			[0, 6 * ei / l2, 4 * ei / l, 0, -6 * ei / l2, 2 * ei / l],
			[-ea / l, 0, 0, ea / l, 0, 0],
			[0, -12 * ei / l3, -6 * ei / l2, 0, 12 * ei / l3, -6 * ei / l2],
			[0, 6 * ei / l2, 2 * ei / l, 0, -6 * ei / l2, 4 * ei / l],
		];
		return k.Select(row => row.Select(v => new nv(v, 0)).ToArray()).ToArray();
	}

	/// The beam's stiffness and fixed-end forces over its end displacements and its hinged ends' own rotations.
	static (nv[][], nv[]) expanded(in beam_input beam, nv[][] stiffness, nv[] fixedEnd)
	{
		// A hinged end's rotation goes to its own slot (6 or 7), so the node rotation (2 or 5)
		// reaches the beam only through a spring.
		int[] map = [0, 1, beam.hinge0 ? 6 : 2, 3, 4, beam.hinge1 ? 7 : 5];
		var k = new double[8, 8];
		var f = new double[8];
		for (var i = 0; i < 6; i++)
		{
			f[map[i]] += fixedEnd[i].value;
			for (var j = 0; j < 6; j++) k[map[i], map[j]] += stiffness[i][j].value;
		}
		// spring1 belongs to hinge0 and spring2 to hinge1. Each adds s·(θnode − θown). With no
		// spring the node's rotation is free of the beam.
		foreach (var (hinged, spring, node, own) in new[] { (beam.hinge0, beam.spring1, 2, 6), (beam.hinge1, beam.spring2, 5, 7) })
		{
			if (!hinged || spring is not nv s) continue;
			k[node, node] += s.value;
			k[own, own] += s.value;
			k[node, own] -= s.value;
			k[own, node] -= s.value;
		}
		var m = ma.zeros(8, 8);
		for (var i = 0; i < 8; i++)
			for (var j = 0; j < 8; j++) m[i][j] = new nv(k[i, j], 0);
		return (m, f.Select(v => new nv(v, 0)).ToArray());
	}

	/// <summary>
	/// The forces on the ends of the beam, both held fixed, from its loads: the loads' work over the beam's
	/// displacement shapes, with opposite sign. Positions run from node0; distributed loads vary linearly.
	/// </summary>
	static nv[] fixedEndForces(beam_load[] loads, double length)
	{
		var f = new double[6];
		void point(double position, double px, double py, double moment)
		{
			var (x, l) = (position / length, length);
			f[0] -= px * (1 - x);
			f[3] -= px * x;
			// Cubic Hermite shapes, with slopes for the point moment; x is the fraction of the
			// length. For py = 10 at x = 0.5 and L = 4: f[1] = f[4] = −5, f[2] = −5 and f[5] = +5.
			f[1] -= py * (1 - 3 * x * x + 2 * x * x * x) + moment * (6 * x * x - 6 * x) / l;
			f[2] -= py * l * (x - 2 * x * x + x * x * x) + moment * (1 - 4 * x + 3 * x * x);
			f[4] -= py * (3 * x * x - 2 * x * x * x) + moment * (6 * x - 6 * x * x) / l;
			f[5] -= py * l * (x * x * x - x * x) + moment * (3 * x * x - 2 * x);
		}
		foreach (var load in loads)
			switch (load)
			{
				case beam_force_load p: point(p.position.value, p.valueX.value, p.valueY.value, 0); break;
				case beam_moment_load m: point(m.position.value, 0, 0, m.magnitude.value); break;
				case beam_distributed_load d:
					var (start, end) = (d.position.value, d.position2.value);
					// Three-point Gauss–Legendre is exact up to degree 5, and a linear load times
					// a cubic shape is degree 4. The weights sum to 2, so the points together
					// carry w·(end − start) of a uniform load.
					foreach (var (g, w) in new[] { (-Math.Sqrt(0.6), 5.0 / 9), (0.0, 8.0 / 9), (Math.Sqrt(0.6), 5.0 / 9) })
					{
						var t = (g + 1) / 2;
						var weight = w * (end - start) / 2;
						point(start + t * (end - start), weight * (d.valueX.value + t * (d.valueX2.value - d.valueX.value)),
							weight * (d.valueY.value + t * (d.valueY2.value - d.valueY.value)), 0);
					}
					break;
			}
		return f.Select(v => new nv(v, 0)).ToArray();
	}

	/// <summary>
	/// Yields 6 for hinge0 and 7 for hinge1, in that order.
	/// </summary>
	static IEnumerable<int> hingeRotations(beam_input beam) => new[] { (beam.hinge0, 6), (beam.hinge1, 7) }.Where(h => h.Item1).Select(h => h.Item2);

	static double lengthOf(in frame_input model, in beam_input beam)
	{
		var (a, b) = (model.nodes[beam.node0], model.nodes[beam.node1]);
		return Math.Sqrt((b.x - a.x) * (b.x - a.x) + (b.y - a.y) * (b.y - a.y));
	}

	/// <summary>
	/// Local k 0–2 go to node0 and 3–5 to node1. For example, node1 = 4 and k = 5 give 14.
	/// </summary>
	static int dofOf(in beam_input beam, int k) => 3 * (k < 3 ? beam.node0 : beam.node1) + k % 3;

	static void add(vector v, int i, double value) => v[i] = new nv(v[i].value + value, 0);

	static nv[] values(vector v) => Enumerable.Range(0, v.Count).Select(i => v[i]).ToArray();
}
