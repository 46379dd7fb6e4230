using beamer.model;
using ixtaro.frame;
using ixtaro.frame.model;
using ixtaro.numerics;
using ixsavo.model.design;
using System;
using System.Collections.Generic;
using System.Linq;
using ixsavo.model.solver;
using frame.model.solver;
using ixsavo.model.fea;
using ixsavo.model.design.constraints;
using beamer.model.material;
using ixsavo.model.design.loads;
using ixtaro.bounds;
using ixsavo.model.constraints;

namespace ixsavo.solver;

/// <summary>
/// This file implements the incorporation of SolverInput transformed constraints and loads with FEA partitions via segment unioning.
/// </summary>
static class Partitioner
{
	public const double BeamLeft = 0;
	const double Zero = 0;

	/// <summary>
	/// This adds a <see cref="noload"/> constraint at 0 and <see cref="beamLength"/> if these are not directly provided by another constraint. This allows arbitrary pinning points.
	/// </summary>
	static void prependAndAppendFloatingConstraints(List<ConstraintPrimitive> constraints, double beamLength)
	{
		// An empty list gets no end constraints at all.
		int nodes = constraints.Count;
		if (nodes == 0)
		{
			return;
		}
		bool onlyOneNode = constraints.Count == 1;

		// If pinned at 0, nothing is needed, but if not, we prepend.
		if (constraints.First().CStart != BeamLeft && constraints.First().CEnd != BeamLeft)
		{
			(!onlyOneNode ? constraints.First() : constraints.Last()).Colorship.isPinned = true;
			// The pin is set before the insert, so it marks the constraint that was first. After
			// the insert, First is the new noload at BeamLeft.
			constraints.Insert(0, ConstraintPrimitive.Noload(BeamLeft));
		}

		// Same as above, but for end.
		if (constraints.Last().CStart != beamLength && constraints.Last().CEnd != beamLength)
		{
			(!onlyOneNode ? constraints.First() : constraints.Last()).Colorship.isPinned = true;
			// onlyOneNode was taken before the insert above, so First here may already be that
			// noload at BeamLeft. Both end checks use exact equality.
			constraints.Add(ConstraintPrimitive.Noload(beamLength));
		}
	}

	static void sortConstraints(List<ConstraintPrimitive> constraints)
	{
		// The list is refilled in place so the caller's list reference sees the new order. OrderBy
		// keeps ties in their original order.
		var _sortedConstraints = constraints.OrderBy(x => x.StartLength).ToList();
		constraints.Clear();
		constraints.AddRange(_sortedConstraints);
	}

	// Move a constraint relative to others
	static void moveConstraint(List<ConstraintPrimitive> constraints, double difference, int targetIndex)
	{
		// Each step is the sum of two signs: -1 when the constraint ends at or before the target
		// starts, and +1 when it starts at or before the target ends. With the target at 4 to 6,
		// one at 1 to 2 gets 0, one at 5 gets +1 and moves by difference, and one at 8 to 9 gets
		// 0.
		foreach (var ((constraint, ci), move) in constraints.Enumerate(true).Wherewith(constraints.Select(x => Math.Sign(x.CEnd > constraints[targetIndex].CStart ? 0 : -1) + Math.Sign(x.CStart > constraints[targetIndex].CEnd ? 0 : 1))))
		{
			if (move > 0)
				constraint.C += difference;
			else if (move < 0)
				constraint.C -= difference;
		}
	}

	static beam_partition[] basepartitioning(List<ConstraintPrimitive> constraints, double beamLength)
	{
		// Add a beam start and end (in a sense a virtual constraint, but an actual data structure useful for ends), in case they are not already present
		prependAndAppendFloatingConstraints(constraints, beamLength);

		// The list is used in the order given, with no sort here, so the partitions follow that
		// order.
		var _sortedConstraints = constraints;
		// Now we split them into combinations. Since we appended, this will be a fine ('if either is matched' basis)
		var filtered = _sortedConstraints.AsEnumerable().Pairwise((x, y) => new beam_partition { start = x.CStart, end = y.CStart, constraint = x}).Where(x => x.length!=0).ToArray();
		var loads = filtered.Select(x => constraints.inRangeExclusive((x.start, x.end)).Select(x=>(beam_load)x).ToList()).Select(x => x.ToArray()).ToArray();
		// These have the same length
		for (int i = 0, li = 0; i < filtered.Length; i++)
		{
			filtered[i].loadIndexStart = li;
			li += filtered[i].loads = loads[i].Length;
		}
		return filtered;
	}

    internal static beam_partition[] findNLPartitions(limitchecks.segments constraints, ixtaro.frame.model.frame_input frameInput)
    {
        double[] ls = constraints.sort(x=>x.at);
        return null;
    }

    internal static beam_partition[] findNLPartitions(limitchecks.segments constraints)
    {
        return findNLPartitions(constraints, default(frame_input));
    }
}
