/*
 * Declares records for solver input and span ranges: a span's bounds, section values, flags and
 * equations; the beam's loads, constraints and section values; and a plain left-right range.
 */
using System;
using System.Collections.Immutable;
using ixtaro.numerics;
using frame.model.solver;
using ixsavo.model.connections;
using ixsavo.model.design.loads;
using ixsavo.model.design.supports;
using ixsavo.model.equations;
using static frame.model.solver.limits;
using static ixtaro.frame.solver.Matrix;
using static ixtaro.typeutils.typeutils;
using static ixsavo.model.equations.coefficient_equations;

namespace ixsavo.model.solver {
	internal record equation_source(double left, double right, double E, double I, double L, bool isLast, bool isCantilever, coefficient_equations[] eqs) {
	}

	internal partial record primitive_solver_input(beam_load[] loads, ConstraintPrimitive[] constraints,
		double beamLength, double E, double I, double A) {
		[Obsolete]
		public (double, double, double)[] EIA{set => value.ForEach((va, i) => EIAField[i] = va);}
		public (double, double, double)[] EIAField {get; init;}
		
		public bool? someLoadsIgnored {get; init;}
		public bool? someConstraintsIgnored {get; init;}
		public bool? anyHorizontalLoads {get; init;}
	}

	internal record subproblem_range(double left, double right) {
		private double L__field;
		private bool isCantilever__field;
		/// <summary>
		/// L and isCantilever can only be set, and their values go into private fields.
		/// </summary>
		public double L{set => L__field = value;}
		public bool isCantilever {set => isCantilever__field = value;}
	}
}
