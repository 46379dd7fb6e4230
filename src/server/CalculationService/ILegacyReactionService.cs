/*
 * Declares LegacyReactionService, an internal class with no members, in the solver namespace.
 */
namespace ixsavo.solver;

internal class LegacyReactionService
{
}
