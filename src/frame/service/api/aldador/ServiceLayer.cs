namespace aldador.frame.service.api {
  /// <summary>
  /// Separate from frame.service.api.ServiceLayer by namespace; it also holds no members.
  /// </summary>
  internal static class ServiceLayer {}
}
