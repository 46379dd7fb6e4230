namespace ixsavo.view.min.plot;

/// <summary>Named by a <c>using static</c> line (DiagramView); nothing is needed from it yet.</summary>
internal static class chart_main_class
{
}
