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

  public override void paint(IGraphics g)
  {
  }

  public void setDesignModel(Func<FrameDesignFile> modelFactory)
  {
  }
}
