namespace ixsavo.view.min.plot;

/// <summary>The keys of the diagrams' data (diagram_props.diagram_data_key).</summary>
internal static class diagram_keys
{
	public const string loads_diagram = "loads";

	/// <summary>The diagrams the result pages show, keyed as the pages are (ResultsPages).</summary>
	public const string axial_force_diagram = ResultsPages.axialForce;
	public const string axial_displacement_diagram = ResultsPages.axialDisplacement;
	public const string top_bending_stress_diagram = ResultsPages.topBendingStress;
	public const string bottom_bending_stress_diagram = ResultsPages.bottomBendingStress;
}

/// <summary>The keys of a model's members: the wall and its top end.</summary>
internal static class member_keys
{
	public const string wall = "wall";
	public const string wall_top = "top";
}
