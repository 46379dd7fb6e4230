namespace frame.model.solver {
/// <summary>
/// Holds no members; it only names a class in this namespace.
/// </summary>
static class limits
{
}
}
