/*
 * Declares the static class interpolations, which holds no members at all.
 */
namespace ixsavo.model.commands
{
    static class interpolations
    {
    }
}
