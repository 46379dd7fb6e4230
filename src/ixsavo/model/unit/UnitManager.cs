/*
 * Declares the static class UnitManager, which holds no members at all.
 */
namespace ixsavo.model.unit
{
    static class UnitManager
    {
    }
}
