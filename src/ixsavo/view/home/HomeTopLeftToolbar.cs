/*
 * Top-left home toolbar with two round icon buttons. The open-file button's click handler is
 * assigned by the parent view, and the settings button pushes the deflection settings activity.
 * Both use a white-filled light theme with its material shadow.
 */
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
    /// <summary>
    /// Public so the parent can wire its click; this toolbar never sets or clears that handler.
    /// </summary>
    public RoundButtonUIViewEx openFileButton;

    public BeamDesignViewController designViewController{
        set => _designViewController=value;
    }

    /// <summary>
    /// A repeated value is ignored; the settings activity is pushed with whatever context is stored
    /// at click time.
    /// </summary>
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
        add(openFileButton=new RoundButtonUIViewEx(){icon="\uf07c"},settingsButton=new RoundButtonUIViewEx(){icon="\uf013"});
    }

    public override void style()
    {
        foreach(var button in new[]{openFileButton,settingsButton}){
            button.style(lightTheme,jalrofen.config.stylesheet.Default);
            button.shadow=lightTheme.material;
        }
    }

    public override void wireEvents()
    {
        // the app's settings: units and number format, kept for the designs opened after
        settingsButton.onClick=a=>Platform.Current.UIFramework.pushp<ixsavo.view.settings.DeflectionSettingsActivity>(_userContext,null,default);
    }

    public override void unwireEvents()
    {
        settingsButton.onClick=null;
    }

    /// <summary>The open-file button in the top left corner, the settings button beside it, each half as wide as the toolbar.</summary>
    public override void LayoutSubviews()
    {
        openFileButton.frame=new rectangle(0,0,width/2,width/2);
        // Example: a toolbar 160 wide gives two 80 by 80 buttons at x 0 and 80; with the parent's
        // height of 200, the lower 120 stays empty.
        settingsButton.frame=new rectangle(width/2,0,width/2,width/2);
    }

    void handleHelpButtonClick(IPortableView a)
    {
    }
}

}
