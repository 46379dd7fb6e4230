/*
 * Declares ViewCalculationBackend, an internal non-static class that has no members.
 */
namespace ixsavo.service.calculation;

internal class ViewCalculationBackend
{
}
