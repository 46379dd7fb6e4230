/*
 * Declares a static class with no members.
 */
namespace beamer.equations
{
    static class EquationContext
    {
    }
}
