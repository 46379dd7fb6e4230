/*
 * Declares the static class StandardUnits, which holds no members at all.
 */
namespace ixsavo.model.unit
{
    static class StandardUnits
    {
    }
}
