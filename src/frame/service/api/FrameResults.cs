namespace frame.service.api {
  /// <summary>
  /// Holds no members; it only names a class in this namespace.
  /// </summary>
  internal static class FrameResults {}
}
