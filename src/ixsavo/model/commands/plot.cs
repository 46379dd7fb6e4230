/*
 * Declares the static class plot, which holds no members at all.
 */
namespace ixsavo.model.commands
{
    static class plot
    {
    }
}
