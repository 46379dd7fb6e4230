/*
 * Shows a read-only cross-section diagram as a tab icon at a fixed zoom of 1, draws a result-count
 * badge over it, and reports itself through onSelected when a touch ends on it.
 */
using System;
using jalrofen.drawing;
using static System.Math;

namespace ixsavo.view.crosssections.library {
  class CrossSectionTabIcon : components.ReadOnlyCrossSectionView {

    public string OverlayText;
    public bool hide;

    jalrofen.core.config.theme currentTheme;
    public jalrofen.core.config.theme theme {
      set => currentTheme = value;
    }

    public CrossSectionTabIcon() {
      HasDataToRender = true;
      Zoom = TargetZoom = 1;
      Diagram = IconImage;
    }

    /// <summary>Called with the tab when it is tapped.</summary>
    public Action<jalrofen.view.IPortableView> onSelected;

    /// <summary>
    /// A tap with no handler assigned does nothing.
    /// </summary>
    protected override void touchesEnded(jalrofen.view.touch_args args) => onSelected?.Invoke(this);

    public override void paint(jalrofen.drawing.IGraphics g) {
      base.paint(g);
      drawResultCountBadge(g, HasDisplaySummary);
    }
  }
}
