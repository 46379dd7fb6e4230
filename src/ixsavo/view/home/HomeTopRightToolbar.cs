/*
 * Top-right home toolbar stacking share-link, PDF and edit buttons that act on the selected
 * document. Setting documentHandle enables the buttons for a non-null id and gives each button its
 * part of the handle. The link and PDF actions go to the frame preview's controller for frame
 * designs and to the beam controller for every other type, so the one matching the type must be
 * set before a click.
 */
using beamer.model.dto;
using geotu;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.view.layout;
using jalrofen.core.config;
using jalrofen.view;
using ixsavo.view.design.controller;
using ixsavo.view.components;
using ixsavo.view.beam.fixed_load;
using ixsavo.view.design.fixed_load;
using ixsavo.view.design.view;
using ixsavo.view.components.text_dialoges;
using obdatro.utils;
using ixsavo.common.dao.history.dto;

namespace ixsavo.view.home{
class HomeTopRightToolbar : APortableView
{
    BeamDesignViewController _controller;
    global::frame.view.editor.controller.FrameDesignViewController _frameController;
    public ExportLinkButton exportLinkButton;
    public ExportPdfButton exportPdfButton;
    public RoundRectangleButtonUIViewEx editButton;
    user_context _userContext;

    public BeamDesignViewController controller{set=>_controller=value;}
    /// <summary>The controller of the frame preview, through which a selected frame design leaves.</summary>
    public global::frame.view.editor.controller.FrameDesignViewController frameController{set=>_frameController=value;}

    public user_context userContext{set
    {
        if(this._userContext==value)
            return;
        this._userContext=value;
    }}
    theme lightTheme=>theme.lightTheme!.with_fill_color(color.white);
    theme blueTheme=>theme.lightTheme!.with_fill_color(0x003F7CffU);

    public (string type,string id,string share_hash,string share_pass)documentHandle{set
    {
        exportPdfButton.setEnabled(value.id!=null);
        exportLinkButton.setEnabled(value.id!=null);
        editButton.setEnabled(value.id!=null);
        // The link button gets only the type and id; the PDF and edit buttons also get the share
        // hash and password.
        exportLinkButton.documentHandle=(type:value.type,id:value.id);
        exportPdfButton.documentHandle=(id:value.id,type:value.type,share_hash:value.share_hash,share_pass:value.share_pass);
        editButton.documentHandle=(
                type:value.type,
                id:value.id,
                share_hash:value.share_hash,
                share_pass:value.share_pass);
    }}

    public override void create()
    {
        add(exportLinkButton=new ExportLinkButton(){icon="\uf0c1"},exportPdfButton=new ExportPdfButton(){icon="\uf1c1"},editButton=new RoundRectangleButtonUIViewEx("Edit"));
        // Runs after add so the buttons exist; the default handle's null id starts all three
        // disabled.
        documentHandle=default;
    }

    public override void style()
    {
        foreach(var button in new LabelButtonUIViewEx[]{exportLinkButton,exportPdfButton}){
            button.style(lightTheme,jalrofen.config.stylesheet.Default);
            button.shadow=lightTheme.material;
        }
        // Edit stands out with the blue fill and the accent style.
        editButton.style(blueTheme,jalrofen.config.stylesheet.Default,useAccent:true);
    }

    public override void wireEvents()
    {
        // the selected design is shared through its preview's controller, as the design screens share theirs
        exportLinkButton.onShareLinkClick=(view,shareTitle,serverCode)=>{
            // The type read here is the one the link button holds, set by the last documentHandle.
            if(exportLinkButton.documentHandle.type==ixsavo.view.app.SHEndpoints.frame_design) _frameController.getPublicLink(serverCode,null,shareTitle);
            else _controller.getPublicLink(serverCode,shareTitle,view.native());
        };
        exportPdfButton.onPdfClick=(view,title,onFinish)=>{
            if(exportPdfButton.documentHandle.type==ixsavo.view.app.SHEndpoints.frame_design) _frameController.generatePdf(title,onFinish);
            else _controller.generatePdf(title,onFinish,view.native());
        };
    }

    public override void unwireEvents()
    {
        exportLinkButton.onShareLinkClick=null;
        // Unwiring clears both export handlers; the edit button's action is not touched here.
        exportPdfButton.onPdfClick=null;
    }

    /// <summary>The buttons one over another, as wide as the toolbar, the edit button at the bottom.</summary>
    public override void LayoutSubviews()
    {
        // Example: a toolbar 88 wide and 364 high gives a gap of 50 and buttons at y 0, 138 and
        // 276, the last ending at 364. A toolbar shorter than three widths gives a negative gap
        // and overlapping buttons.
        var gap=(height-3*width)/2;
        exportLinkButton.frame=new rectangle(0,0,width,width);
        exportPdfButton.frame=new rectangle(0,width+gap,width,width);
        editButton.frame=new rectangle(0,2*(width+gap),width,width);
    }
}

}
