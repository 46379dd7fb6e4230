/*
 * Declares the static class DatabaseFiles, which has no members yet.
 */
namespace ixsavo.data
{
    static class DatabaseFiles
    {
    }
}
