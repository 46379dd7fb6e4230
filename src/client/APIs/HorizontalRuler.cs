/*
 * Declares two memberless static classes, HorizontalRuler and MinimalResults, both internal.
 */
namespace ixsavo.service.calculation;

internal static class HorizontalRuler
{
}

static class MinimalResults
{
}
