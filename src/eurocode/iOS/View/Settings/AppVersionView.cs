/*
 * Paints two fixed text lines in the bottom-left corner in the theme's secondary text colour, so
 * the theme must be set before painting.
 */
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.core.config;
using PointF = jalrofen.vectors.Vector;

namespace ixsavo.view.settings
{
  internal class AppVersionView : APortableView
  {
    theme currentTheme;

    public theme theme { 
      set {currentTheme = value;}
    }

    public override void paint(IGraphics g)
    {
      base.paint(g);

      var ap = "jalrofen.bim.ixsavo";
      var ac = "1.0.0";
      
      g.Color = currentTheme.secondary_text_color;
      g.Font = currentTheme.font_medium_16;
      var size = g.measure(ap);
      g.draw_string(ap, new PointF(8, g.height - 8 - size.h), size);

      g.Color = currentTheme.secondary_text_color;
      g.Font = currentTheme.font_medium_16;
      size = g.measure(ac);
      // The second line sits above the first with 8 between them: in a view 100 high with text 20
      // high, the first starts at y 72 and this one at y 44.
      g.draw_string(ac, new PointF(8, g.height - size.h*2 - 16), size);
    }
  }
}
