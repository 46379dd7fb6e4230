namespace ixsavo.view.min.plot;

/// <summary>Named by a <c>using static</c> line (DiagramsInteractionController); nothing is needed from it yet.</summary>
internal static class legacy_plot_strings
{
}
