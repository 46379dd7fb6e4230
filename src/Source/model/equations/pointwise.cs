/*
 * A file-scoped namespace with a static class that has no members.
 */
namespace ixsavo.model.equations;

internal static class pointwise {
}
