/*
 * Draws a tappable card showing a bold title over a smaller description. Each tap builds a fresh
 * frame design from the factory given to setDesignModel and hands it to onSelect.
 */
using System;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;
using System.Runtime.CompilerServices;
using frame.model.file;

namespace frame.view.home;

class FrameTemplateCard : PortableButton
{
  public Func<FrameDesignFile> _modelFactory;
  private FrameDesignFile? frameModel;
  private theme theme => theme.visible;

  public string designId { get; set; }
  public string cardTitle { get; set; }
  public string cardDescription { get; set; }
  public string cardPreview { get; set; }
  /// <summary>Called with a new frame design when the card is tapped.</summary>
  public Action<FrameDesignFile> onSelect { get; set; }

  public override void paint(IGraphics g)
  {
    base.paint(g);
    // Null texts draw as empty strings.
    g.drawText(cardTitle ?? "", theme.font_bold_16, new SolidBrush(theme.front_color), new point(12, 28));
    g.drawText(cardDescription ?? "", theme.smallBodyFont, new SolidBrush(theme.secondary_text_color), new point(12, 48));
  }

  public void setDesignModel(Func<FrameDesignFile> modelFactory)
  {
    _modelFactory = modelFactory;
  }

  protected override void touchesUpInside()
  {
    base.touchesUpInside();
    // A new model is made on every tap; with no factory set, onSelect receives null.
    frameModel = _modelFactory?.Invoke();
    onSelect?.Invoke(frameModel);
  }
}
