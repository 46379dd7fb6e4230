/*
 * Controller of the home screen. It creates the design list view, hands it the user context,
 * styles and initializes it, and refreshes the list whenever the screen shows again.
 */
using geotu;
using beamer.model.crosssection;
using beamer.model.design;
using beamer.model.dto;
using jalrofen.drawing;
using ixsavo.common.app;
using obdatro.utils;
using ixsavo.common.dao.design.dto;
using ixsavo.view.components;
using ixsavo.view.beam;
using jalrofen.core.config;

using jalrofen.view;
using ixsavo.view.test;
using ixsavo.view.home;
using ixsavo.common.util;
using jalrofen;
using ixsavo.view.design.controller;
using jalrofen.app;
using ixsavo.model.design;


namespace ixsavo.view.home{
class DesignListActivity : PortableController<DesignListView>
{
    public override void create()
    {
        view=new DesignListView();
        // The view only stores this context; its child views copy it when the view's create runs.
        view.userContext=userContext;
    }

    /// <summary>The home screen shows again (back from a design): it lists the designs as they are stored now.</summary>
    public override void viewWillAppear()
    {
        view.onUpdateViewModel();
    }

    public override void initView()
    {
        view.style();
        view.initView();
    }
}

}
