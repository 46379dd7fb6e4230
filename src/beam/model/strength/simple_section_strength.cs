/*
 * Declares a static class with no members.
 */
namespace beamer.geometric_properties.strength.section
{
    static class simple_section_strength
    {
    }
}
