/*
 * Hosts the template strip as a header cell. create adds a BeamTemplatesView that fills the cell's
 * bounds and forwards the user context and both card-click callbacks to it. Wiring and unwiring
 * pass on to the strip after the cell's own.
 */
using System;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.app;
using ixtaro.app;
using bim.core.framework.view;
using jalrofen.core.config;
using CoreGraphics;
using ixsavo.model.design;
using frame.model.file;

using jalrofen.config;
using jalrofen.drawing;
using jalrofen.log;


using Common.Logging.Simple;
using bim.callouts.frame;
using bim.cli.view;
using bim.view;
using Callouts;
using jalrofen.app;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.log;

namespace ixsavo.view.home
{
  internal class CreateNewDesignHeaderCell : PortableStrongReferenceView
  {
    //=========================
    // internal state
    //=========================

    BeamTemplatesView beamTemplatesView;

    user_context currentUserContext;
    System.Action<BeamAnalysisModel> createNewTemplateClicked;
    System.Action<FrameDesignFile> createNewFrameTemplateClicked;

    public static double desiredHeight = 168;

    //=========================
    // properties
    //=========================

    public user_context userContext { set { currentUserContext = value; beamTemplatesView?.userContext = value;} }
    public System.Action<BeamAnalysisModel> onCreateNewTemplateClicked{ set{ createNewTemplateClicked = value; } }
    public System.Action<FrameDesignFile> onCreateNewFrameTemplateClicked{ set{ createNewFrameTemplateClicked = value; } }

    //=========================
    // override PortableView
    //=========================

    public override void create()
    {
      base.create();
      background = new color(41,41,41);

      // The forwarding lambdas read the handler fields at click time, so handlers set after create
      // are still used. currentUserContext is read only at this point, so a context set before
      // create reaches the strip here, and a later one reaches it through the userContext setter.
      add(beamTemplatesView = new BeamTemplatesView(){ 
        userContext = currentUserContext,
        onNewCardClicked = a => createNewTemplateClicked?.Invoke(a),
        onNewFrameCardClicked = a => createNewFrameTemplateClicked?.Invoke(a),
      });

    }

    public override void wireEvents()
    {
      base.wireEvents();
      beamTemplatesView.wireEvents();
    }

    public override void unwireEvents()
    {
      base.unwireEvents();
      beamTemplatesView.unwireEvents();
    }

    public override void LayoutSubviews()
    {
      base.LayoutSubviews();
      beamTemplatesView.frame = bounds;
    }
  }
}
