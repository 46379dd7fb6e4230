/*
 * Shows one stored beam design without editing: a content scroll view driven by a
 * BeamDesignViewController in read-only mode, a label button in each bottom corner, and an error
 * alert over the whole view. The analysisModel setter loads the design. After hooking up the
 * children, wireEvents hands the design to the controller with resume, so the model and any custom
 * controller must be set before create and wireEvents. The creep and sway limit rows show an info
 * alert and reveal a delete button, which resets the settings to that limit. unwireEvents replaces
 * each handler it set with an empty one or null.
 */
using Newtonsoft.Json;
using UIKit;
using bim.evaluation.app;
using jalrofen.mmodel;
using jalrofen.structs;
using jalrofen.view;
using ixtaro.app;
using ixtaro.view;
using ixsavo.corelib.design;
using ixsavo.corelib.responsive;
using ixsavo.model.design;
using ixsavo.model.plots;
using ixsavo.model.results;
using ixsavo.results.domains.interfaces;
using ixsavo.results.domains;
using bim.core.framework.view;
using frame.facades;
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
using jalrofen.app;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.log;
using jalrofen.structs;
using jalrofen.view;
using ixtaro.model.engineering;
using Ketchup.estimates_export;
using ixsavo.app;
using ixsavo.config;
using ixsavo.controller;
using ixsavo.controller.results;
using ixsavo.corelib.snapshots;
using ixsavo.engineering;
using ixsavo.model.design;
using ixsavo.view;
using ixsavo.view.design.controller;
using ixsavo.view.design.editor;
using ixsavo.view.results;
using zap.model.design.data;

namespace ixsavo.view.home
{
  internal class ReadOnlyDesignView : PortableGroupView
  {
    //=========================
    // internal state
    //=========================
    user_context currentUserContext;
    public DesignContentScrollView contentScrollView;
    LabelButtonUIViewEx leftButton;
    LabelButtonUIViewEx rightButton;
    ErrorAlert errorAlert;
    BeamDesignViewController designController;
    /// <summary>
    /// Null when the loaded model is not a BeamAnalysisModel; wireEvents then skips resume.
    /// </summary>
    BeamAnalysisModel shownDesign;
    ixsavo.common.dao.design.dto.design_info shownInfo;
    
    //=========================
    // properties
    //=========================

    public user_context userContext { set{currentUserContext = value;} }
    /// <summary>
    /// Stays null until create makes a read-only controller; a controller assigned before create is
    /// used instead.
    /// </summary>
    public BeamDesignViewController controller { get => designController; set{designController = value;} }
    /// <summary>The stored design to show: its beam, which the content shows through the read-only design controller.</summary>
    public ixsavo.common.dao.design.dto.loadable_model analysisModel { set{shownDesign = value.load() as BeamAnalysisModel;} }
    /// <summary>The stored design's headers, as the design list shows them.</summary>
    public ixsavo.common.dao.design.dto.design_info designInfoModel { set{shownInfo = value;} }
    
    jalrofen.core.config.theme theme => currentUserContext.getOrSet("app", ()=> new theme(), true);
    
    //=========================
    // override PortableView
    //=========================

    public override void create()
    {
      base.create();
      background = new color(41,41,41);      
      add(contentScrollView = new DesignContentScrollView(){ userContext = currentUserContext });
      contentScrollView.controller = designController ??= new BeamDesignViewController { userContext = currentUserContext, readOnlyMode = true };
      add(leftButton = new LabelButtonUIViewEx());
      add(rightButton = new LabelButtonUIViewEx());
      add(errorAlert = new ErrorAlert(){ userContext = currentUserContext });

      // The content reports errors through the same alert that this view lays over its bounds.
      contentScrollView.errorAlert = errorAlert;

      errorAlert.dismissButton.userContext = currentUserContext;
      errorAlert.dismissButton.forceDefaultHeight = true;
      errorAlert.dismissButton.text = "Go To Settings";

      leftButton.userContext = currentUserContext;
      rightButton.userContext = currentUserContext;      
    }

    public override void style()
    {
      base.style();
      
      rightButton.shadow = leftButton.shadow = theme.material;
      styleLeftRightButton(rightButton);
      styleLeftRightButton(leftButton);
    }

    public override void wireEvents()
    {
      base.wireEvents();
      contentScrollView.wireEvents();
      leftButton.wireEvents();
      rightButton.wireEvents();
      errorAlert.wireEvents();

      // Starting an interaction in the content asks every other member view to clear its
      // interaction focus.
      contentScrollView.onInteractionBegin = ()=> requestViewsToClearInteraction(contentScrollView);

      // The settings are reset to this limit unless isVisuallyNearlyZero is true.
      contentScrollView.creepDeleteButton.onUIViewClicked = a => {
        var limit = designController.getCreepLoadLimit();
        if (limit.isVisuallyNearlyZero == true)
          return;

        designController.setDefaultSettings(limit);
      };
      contentScrollView.swayDeleteButton.onUIViewClicked = a => {
        var limit = designController.getSwayLoadLimit();
        if (limit.isVisuallyNearlyZero == true)
          return;

        designController.setDefaultSettings(limit);
      };
      // Tapping the creep limit shows an informational alert with one button, whose reply is
      // ignored, and reveals the creep delete button.
      contentScrollView.lastUserSettings.creepDisplayLimit.onClicked += _=>{
        designController.portableController.screens
          .alert.title("Min Comb. Load for Creep")
          .message("This is the minimum combined load required for this analysis to check for creep.\nThe minimum load limit can be changed under Parameter > Load Limits")
          .instant.buttons("I Understand").show(screens.dialog_id.OPTION_TAP_INFO)
          .calls(__ => {});

        contentScrollView.creepDeleteButton.hidden = false;
      };
      contentScrollView.creepDeleteButton.onUIViewResignFrontEvent += view =>
      {
        // When the button leaves the front, hidden is set from its visibility.
        contentScrollView.creepDeleteButton.hidden = !contentScrollView.creepDeleteButton.visible;
      };
      contentScrollView.lastUserSettings.swayDisplayLimit.onClicked += _=>{
        designController.portableController.screens
          .alert.title("Min Comb. Load for Sway")
          .message("This is the minimum combined load required for this analysis to check for sway.\nThe minimum load limit can be changed under Parameter > Load Limits")
          .instant.buttons("I Understand").show(screens.dialog_id.OPTION_TAP_INFO)
          .calls(__ => {});

        contentScrollView.swayDeleteButton.hidden = false;
      };      
      contentScrollView.swayDeleteButton.onUIViewResignFrontEvent += view =>
      {
        contentScrollView.swayDeleteButton.hidden = !contentScrollView.swayDeleteButton.visible;
      };
      // Resume runs last, so the handlers above are already in place when the design is shown.
      if (shownDesign != null) designController.resume(ixsavo.view.app.SHEndpoints.beam_analysis, shownDesign);
    }

    public override void unwireEvents()
    {
      base.unwireEvents();
      
      contentScrollView.unwireEvents();
      leftButton.unwireEvents();
      rightButton.unwireEvents();
      errorAlert.unwireEvents();

      // Replacing the handlers means the content and its buttons no longer call into the
      // controller once unwired.
      contentScrollView.onInteractionBegin = ()=> {};
      
      contentScrollView.creepDeleteButton.onUIViewClicked = a => {};
      contentScrollView.swayDeleteButton.onUIViewClicked = a => {};
      contentScrollView.lastUserSettings.creepDisplayLimit.onClicked = _ => {};
      contentScrollView.creepDeleteButton.onUIViewResignFrontEvent = null;
      contentScrollView.lastUserSettings.swayDisplayLimit.onClicked = _ => {};
      contentScrollView.swayDeleteButton.onUIViewResignFrontEvent = null;
    }

    public override void LayoutSubviews()
    {
      base.LayoutSubviews();
      
      contentScrollView.frame = bounds;

      // Both buttons take their desired size and sit 12 from the bottom, one 12 from the left and
      // one 12 from the right; in a 400 by 600 view, a 100 by 40 right button lands at (288, 548).
      leftButton.sizeToFit();
      rightButton.sizeToFit();
      
      
      leftButton.beginSizeUpdates();
      leftButton.size = leftButton.desiredSize;  
      leftButton.endSizeUpdates();

      rightButton.beginSizeUpdates();
      rightButton.size = rightButton.desiredSize;  
      rightButton.endSizeUpdates();

      rightButton.x = bounds.width - rightButton.width - 12;
      rightButton.y = bounds.height - rightButton.height - 12;
      leftButton.x = 12;
      leftButton.y = bounds.height - leftButton.height - 12;
      errorAlert.frame = bounds;
    }
    
    public override void onClearPortableFocus(FocusableView sender)
    {
      base.onClearPortableFocus(sender);
      // The request to clear focus goes to every member view except the sender.
      requestViewsToClearInteraction(sender);
    }

    //=========================
    // private methods
    //=========================

    void styleLeftRightButton(LabelButtonUIViewEx btn)
    {
      btn.customTextColor = theme.transparency_color;
      btn.color = theme.front_color;
      btn.font = theme.font_bold_16;

    }

    void requestViewsToClearInteraction(FocusableView excludedView)
    {
      foreach(var v in ListMemberViews().excluding(excludedView))
        v.requestClearInteractionFocus();
    }
  }
}
