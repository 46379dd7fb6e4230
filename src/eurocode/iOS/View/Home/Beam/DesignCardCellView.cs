/*
 * Renders a home-list card for a saved design: its title, its description and a small preview that
 * is either a beam drawn through an offscreen BeamView or a frame drawn as a static skeleton. The
 * theme and the beam view both read the user context, so userContext must be set before create and
 * style run. setDesignModel supplies the text and setPreviewModel the model; both invalidate so
 * paint redraws. The ellipsis button reports the card's title and description through
 * onOptionsClicked.
 */
using System;
using PointF = jalrofen.vectors.Vector;
using SizeF = jalrofen.vectors.Vector;
using RectangleF = jalrofen.drawing.rectangle;
using Newtonsoft.Json;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.app;
using ixtaro.app;
using bim.core.framework.view;
using jalrofen.holypoly;
using jalrofen.core.config;
using CoreGraphics;

using jalrofen.config;
using jalrofen.drawing;
using jalrofen.log;


using Common.Logging.Simple;
using bim.callouts.frame;
using bim.cli.view;
using bim.view;
using Callouts;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.log;
using Ketchup.estimates_export;
using SelectionHandling;
using ixsavo.app;
using ixsavo.config;
using ixsavo.model.design;
using ixsavo.view.beam;
using frame.model.file;

namespace ixsavo.view.home
{
  internal class DesignCardCellView : PortableCellView
  {
    //=========================
    // internal state
    //=========================
    
    user_context currentUserContext;

    RoundButtonUIViewEx ellipsisButton;
    string renderType;
    string title;
    string description;
    string updatedOn;

    readonly BeamView beamView = new BeamView();
    FrameViewModel frameModel;

    //=========================
    // properties
    //=========================
    public user_context userContext{ set{currentUserContext = value;} }
    
    /// <summary>
    /// Only this class reads the callback, and it is invoked with a null check, so leaving it unset
    /// makes the button do nothing.
    /// </summary>
    public System.Action<INativeView, ValueTuple<string, string>> onOptionsClicked{ set; private get; }

    /// <summary>
    /// Looked up in the user context under "app" on every access, with a new theme supplied if none
    /// is stored there.
    /// </summary>
    jalrofen.core.config.theme theme => currentUserContext.getOrSet("app", ()=> new theme(), true);
    public static double minHeight => 168;
    PointF TopLeft => bounds.topLeft;
    double Width => bounds.width;
    
    //=========================
    // construction
    //=========================
    public DesignCardCellView()
    {
        // Colored from the global current theme because no user context exists yet; style() later
        // recolors it from the context's theme.
        add(ellipsisButton = new RoundButtonUIViewEx(){ 
          icon = "\uf141",
          iconColor = jalrofen.core.config.theme.current.front_color,
          onClick = onEllipsisClicked
        });
        TextColor = new color(41,41,41);
    }

    public override void create()
    {
      base.create();
      
      // Given the context before its own create so that it can resolve its theme.
      beamView.userContext = currentUserContext;
      beamView.create();
      beamView.stylesheet = BeamViewStyles.designPreviewCard;
      beamView.enableInteraction = false;
    }

    public override void style()
    {
      base.style();
      ellipsisButton.shadow = theme.material;
      ellipsisButton.color = theme.accent_color;
      ellipsisButton.iconColor = theme.accent_text_color;
    }

    public override void wireEvents()
    {
      base.wireEvents();
      ellipsisButton.wireEvents();
    }

    public override void unwireEvents()
    {
      base.unwireEvents();
      ellipsisButton.unwireEvents();
    }

    public override void LayoutSubviews()
    {
      base.LayoutSubviews();
      // Pinned to the top-right corner, inset by the padding. With a width of 300, padding 8 and a
      // 40-wide button, x = 252.
      ellipsisButton.frame = new RectangleF(
        bounds.width - theme.padding - ellipsisButton.desiredSize.width,
        theme.padding, ellipsisButton.desiredSize.width, ellipsisButton.desiredSize.height
      );
      // the beam is laid out 512 wide and drawn scaled to the card's width
      beamView.frame = new RectangleF(0, 0, 512, 512 * bounds.height / Math.Max(1, Width));
    }

    public void setDesignModel(ValueTuple<string,string> rowData){
      title = rowData.Item1;
      description = rowData.Item2;
      invalidate();
    }

    /// <summary>The design the card previews: a beam design's beam in the card's beam view, a frame design's frame.</summary>
    public void setPreviewModel(string type, ixsavo.model.PersistedModel model){
      renderType = type;
      // A frame preview exists only for a FrameDesignFile, with no beams attached; for any other
      // model it is null, and paint then skips the frame preview and its border.
      frameModel = model is FrameDesignFile frame ? new FrameViewModel { frame = frame, beams = [] } : null;
      beamView.designModel = null; // the card may have shown another design
      // A missing beam length is passed as 0.
      if (model is BeamAnalysisFile beam)
        new ixsavo.view.beam.controller.BeamViewModelController { view = beamView }.constructViewFromModel(beam, beam.beamLength.GetValueOrDefault(), beam.beamAngle);
      invalidate();
    }

    public override void paint(jalrofen.drawing.IGraphics g)
    {
      base.paint(g);

      var left = bounds.left;
      var top = bounds.top;


      // The title sits 2 below the top and the description 16 below that. The description is
      // limited to bounds.width - 60 so it stays clear of the button.
      var tPos = top + 2;

      g.Color = theme.front_color;
      g.Font = ixtaro.iOS.JetBrainsCoFactory.ScaledFontRef("Medium", 12);
      g.DrawString(title, left + 24, tPos); tPos+=16;

      g.Color = theme.secondary_text_color;
      g.Font = ixtaro.iOS.JetBrainsCoFactory.ScaledFontRef("Medium");
      g.DrawString(description, left + 24, tPos, bounds.width-24-36);

      // The beam preview is chosen by the type string, not by the model's class.
      if (renderType == ixsavo.view.app.SHEndpoints.beam_analysis) renderBeamPreview(g);
      else if (frameModel != null) renderFramePreview(g);

      if (frameModel != null)
        g.stroke(new RectangleF(TopLeft + new PointF(8, 8), bounds.size - new SizeF(16, 16)), color.white);
    }
    
    /// <summary>
    /// The offsets come from a 128 margin inside a 156-high area. With a width of 300 the card is
    /// wider than the area, so actual_size = 300 - 256 + 256 = 300, the scale is 300/512 and the
    /// offset is 0. With a width of 150 it is taller, so padding.y = 156 - (134 - 256) = 278, the
    /// scale is 134/512 and y = 139.
    /// </summary>
    void renderBeamPreview(jalrofen.drawing.IGraphics g)
    {
      var w = bounds.width;

      var safeMargin = 128;
      var x = safeMargin;
      var y = safeMargin;
      var bounds_size = new SizeF(Width, 172) - new SizeF(16, 16);

      var autoScaled = g.AutoScale;
      // Auto-scaling is turned off for the explicit scaling below. It and g.Pos are restored
      // before returning.
      g.AutoScale = false;
      var actual_size = w - safeMargin * 2;
      var padding = new PointF(0,0);
      if (bounds_size.h> bounds_size.w){
        actual_size = bounds_size.w - safeMargin * 2;
        padding.y = bounds_size.h - actual_size;
      }

      var new_padding = padding / 2;      
      actual_size += safeMargin*2;
      
      var c = g.Pos;
      // Shifts the drawing origin 8 inward to match the border stroked below.
      g.Pos = c + new PointF(8,8);
      renderBeamPreview(beamView, g, x - safeMargin + new_padding.x, y - safeMargin + new_padding.y, 1.0 * (actual_size / 512.0));
      g.stroke(new RectangleF(TopLeft + c + new PointF(8, 8), bounds.size - new SizeF(16, 16)), color.white);
      g.Pos = c;
      g.AutoScale = autoScaled;
    }

    /// <summary>
    /// Uses the same sizing as the beam preview but with a 16 margin, so a width of 300 also yields
    /// 300 and a scale of 300/512.
    /// </summary>
    void renderFramePreview(jalrofen.drawing.IGraphics g)
    {
      var w = bounds.width;

      var safeMargin = 16;
      var x = safeMargin;
      var y = safeMargin;
      var bounds_size = new SizeF(Width, 172) - new SizeF(16, 16);

      var autoScaled = g.AutoScale;
      g.AutoScale = false;
      var actual_size = w - safeMargin * 2;
      var padding = new PointF(0,0);
      if (bounds_size.h> bounds_size.w){
        actual_size = bounds_size.w - safeMargin * 2;
        padding.y = bounds_size.h - actual_size;
      }

      var new_padding = padding / 2;      
      actual_size += safeMargin*2;
      
      var c = g.Pos;
      renderBeamPreview(beamView, g, x - safeMargin + new_padding.x, y - safeMargin + new_padding.y, 1.0 * (actual_size / 512.0));
      g.save();
      g.translate(x - safeMargin + new_padding.x, y - safeMargin + new_padding.y);
      // The world-to-screen mapping is fitted to a box actual_size wide and as tall as the card
      // minus padding.y.
      global::frame.view.editor.render.SkeletonRender.drawStaticSkeleton(g, frameModel, new global::frame.view.editor.controller.FrameDesignViewController { model = frameModel }.worldToScreenFor(new RectangleF(0, 0, actual_size, bounds.height - padding.y)), null, null);
      g.restore();
      g.stroke(new RectangleF(TopLeft + c + new PointF(8, 8), bounds.size - new SizeF(16, 16)), color.white);
      g.Pos = c;
      g.AutoScale = autoScaled;

    }

    /// <summary>Draws the beam view at (x, y), scaled.</summary>
    void renderBeamPreview(BeamView view, jalrofen.drawing.IGraphics g, double x, double y, double scale)
    {
      // Save, translate and push are undone in reverse order so that the caller's transform is
      // left intact.
      g.save();
      g.translate(x, y);
      g.PushScaling(new point(scale, scale));
      view.draw(g);
      g.PopScaling();
      g.restore();
    }

    void onEllipsisClicked(IPortableView a)
    {
      // The sender is passed only if it is an INativeView; otherwise null is passed.
      onOptionsClicked?.Invoke(a as INativeView, (title, description));
    }

  }
}
