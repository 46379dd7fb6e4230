/*
 * Declares a static class with no members.
 */
namespace beamer.model.material
{
    static class material_db
    {
    }
}
