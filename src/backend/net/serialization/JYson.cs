/*
 * Declares an internal static class with no members.
 */
namespace jalrofen.json_serialization
{
    internal static class JYson
    {
    }
}
