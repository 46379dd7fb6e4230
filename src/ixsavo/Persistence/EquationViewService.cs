/*
 * Declares an empty, non-static EquationViewService class in the equations namespace.
 */
namespace ixsavo.equations
{
    class EquationViewService
    {
    }
}
