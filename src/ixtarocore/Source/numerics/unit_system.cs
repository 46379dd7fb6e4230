/*
 * An internal static class that declares no members.
 */
namespace ixtaro.units
{
    internal static class unit_system
    {
    }
}
