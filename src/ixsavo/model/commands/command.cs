/*
 * Declares the static class command, which holds no members at all.
 */
namespace ixsavo.model.commands
{
    static class command
    {
    }
}
