/*
 * An internal static class that declares no members.
 */
namespace jalrofen.app.orchestration {
  internal static class ErrorReporter {}
}
