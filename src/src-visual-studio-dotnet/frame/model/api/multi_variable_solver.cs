/*
 * A static class in frame.model.api that declares no members.
 */
namespace frame.model.api
{
    static class multi_variable_solver
    {
    }
}
