using ixtaro.numerics;

namespace frame.model.solver
{
	/// <summary>
	/// This record contains the dimensions and other computed properties
	/// of a beam.
	/// </summary>
	internal record beam_computed
	{
		public NumericValue length { get; init; }
		internal NumericValue cosinus { get; init; }
		internal NumericValue sinus { get; init; }
	}

	/// <summary>
	/// This record contains all the input properties of a beam (not loads)
	/// in their solver-ready format.
	/// </summary>
	internal record beam_input
	{
		public int node0 { get; init; }
		public int node1 { get; init; }
		public bool hinge0 { get; init; }
		public bool hinge1 { get; init; }
		/// <summary>
		/// This local stiffness is at the hinge/node 0 (at the
		/// beginning).
		/// </summary>
		public NumericValue? spring1 { get; init; }
		/// <summary>
		/// This local stiffness is at the hinge/node 1 (at the
		/// ending).
		/// </summary>
		public NumericValue? spring2 { get; init; }
		public NumericValue E { get; init; }
		/// <summary>
		/// Optional, so code reading this or shearArea must handle null.
		/// </summary>
		public NumericValue? modulusG { get; init; }
		public NumericValue area { get; init; }
		public NumericValue? shearArea { get; init; }
		public NumericValue I { get; init; }
	}

	internal record beam_solution
	{
		public (node_reaction_results _0, node_reaction_results _1) reactions { get; init; }
		public NumericValue length { get; init; }
		public stiffness_displacements stiffness_displacements { get; init; }
	}

	/// <summary>
	/// Record equality compares these arrays by reference, so two instances with equal numbers in
	/// separate arrays are not equal, and a with-copy shares the same arrays.
	/// </summary>
	internal record stiffness_displacements
	{
		public NumericValue[] localNodeDisplacements { get; init; }
		public NumericValue[][] stiffnessMatrix { get; init; }
	}

	/// <summary>
	/// Because this is a mutable struct held in a tuple property, its fields cannot be assigned
	/// through reactions. Build a new tuple and set it with a with-expression instead.
	/// </summary>
	internal struct node_reaction_results
	{
		public NumericValue fx { get; set; }
		public NumericValue fy { get; set; }
		public NumericValue mz { get; set; }
	}
}
