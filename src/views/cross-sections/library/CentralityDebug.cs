namespace ixsavo.view.crosssections.library {
  static class CentralityDebug {
    /// <summary>Library cells show their shape's check scores as bars (a debugging aid; off).</summary>
    public const bool ShowTestScores = false;
  }
}
