/*
 * Defines the string keys of the results pages as constants, and diagram_keys reuses several of
 * them, so those diagrams share their pages' keys.
 */
namespace ixsavo.view.min.plot
{
	/// <summary>The keys of the results pages (ResultsPanel.displayPage), one for each diagram.</summary>
	static class ResultsPages
	{
		public const string shear = "shear";
		public const string tensileForce = "tensile_force";
		public const string compressiveForce = "compressive_force";
		public const string moment = "moment";
		public const string slope = "slope";
		public const string deflection = "deflection";
		public const string axialDisplacement = "axial_displacement";
		public const string axialForce = "axial_force";
		public const string shearStress = "shear_stress";
		/// <summary>
		/// The top and bottom fibres have separate keys, so each bending stress gets a page of its
		/// own.
		/// </summary>
		public const string topBendingStress = "bending_stress_top";
		public const string bottomBendingStress = "bending_stress_bottom";
	}
}
