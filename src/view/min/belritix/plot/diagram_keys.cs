namespace ixsavo.view.min.plot;

/// <summary>The keys of the diagrams' data (diagram_props.diagram_data_key).</summary>
internal static class diagram_keys
{
	public const string loads_diagram = "loads";
}
