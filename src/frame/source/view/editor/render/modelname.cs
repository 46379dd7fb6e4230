using jalrofen.vectors;

namespace frame.view.editor.render;

/// <summary>The frame model's tolerances.</summary>
static class modelname
{
  /// <summary>A length below the model's precision (metres), to keep a ray off the corners it starts from.</summary>
  public static Vector eps => new(1e-9, 1e-9);
}
