using beamer.model.crosssection;
using beamer.model.crosssection.description;
using geotu.layout;
using jalrofen.app;
using jalrofen.core.config;
using jalrofen.core.events;
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.view.beam;
using ixsavo.view.design.controller;
using ixsavo.view.design.view;
using ixsavo.view.home;

namespace ixsavo.view.home{
class HomeTopLeftToolbar : APortableView
{
    BeamDesignViewController _designViewController;
    user_context _userContext;
    RoundButtonUIViewEx settingsButton;
    RoundButtonUIViewEx helpButton;
    public RoundButtonUIViewEx openFileButton;

    public BeamDesignViewController designViewController{
        set => _designViewController=value;
    }

    public user_context userContext{set
    {
        if(this._userContext==value)
            return;
        this._userContext=value;
    }}

    theme lightTheme=>theme.lightTheme!.with_fill_color(color.white);
    theme blueTheme=>theme.lightTheme!.with_fill_color(0x003F7CffU);

    public override void create()
    {
    }

    public override void style()
    {
    }

    public override void wireEvents()
    {
    }

    public override void unwireEvents()
    {
    }

    public override void LayoutSubviews()
    {
    }

    void handleHelpButtonClick(IPortableView a)
    {
    }
}

}
