namespace frame.service.api {
  /// <summary>
  /// Holds no members; another class of the same name lives in aldador.
  /// </summary>
  internal static class ServiceLayer {}
}
