/*
 * Declares two empty label types, one plain and one static.
 */
namespace ixsavo.view.min.labels;

internal class CrossSectionLabel
{
}

internal static class LoadLabel
{
}
