/*
 * Declares one private static get-only double with no initializer, so it reads 0.
 */
namespace frame.view.editor.render {
  internal static class EditorRender {
    private static double maxTargetScreenDisplacement { get; }
  }
}
