/*
 * Declares a static class with no members.
 */
namespace beamer.model.db
{
    static class number_property_value
    {
    }
}
