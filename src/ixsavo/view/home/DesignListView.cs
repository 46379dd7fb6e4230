/*
 * Home screen view with a card list of stored designs, a left toolbar for opening files and
 * settings, a right toolbar for sharing, PDF export and editing, and a preview pane. Picking a
 * card resolves the design and shows it in the frame read-only view, or in a beam preview put in
 * that view's place, then hands the selection to the right toolbar. Delete and copy act on stored
 * designs through the per-type daos.
 */
using System;
using System.Reactive.Linq;
using beamer.model.dto;
using geotu;
using jalrofen;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.view.gridview;
using jalrofen.view.layout;
using ixsavo.common.app;
using ixsavo.common.dao.application.dto;
using ixsavo.common.util;
using ixsavo.view.beam;
using ixsavo.view.components;
using ixsavo.view.design;
using ixsavo.view.design.controller;
using ixsavo.view.design.editor;
using ixsavo.view.frame;
using ixsavo.view.frame.model;
using obdatro.utils;
using ixsavo.view.home;
using ixsavo.model.design;
using frame.view.editor.view;
using frame.view.editor.view.libraryview;
using geotu.layout;
using frame.model;
using frame;
using System.Linq;
using frame.model.file;

namespace ixsavo.view.home{
class DesignListView : PortableGroupView
{
    HomeTopLeftToolbar homeTopLeftToolbar;
    HomeTopRightToolbar homeTopRightToolbar;
    ReadOnlyDesignView previewDesignView;
    FrameReadOnlyView frameReadOnlyView;
    user_context _userContext;
    /// <summary>
    /// The beam preview currently added, if any; the next selection detaches it before adding its
    /// own.
    /// </summary>
    IPortableView activePreviewView;
    bool hidePreview;
    ErrorAlert errorAlert;
    CardListView cardListView;

    /// <summary>
    /// A repeated value is ignored. The context is only stored, so set it before create, or the
    /// children get whatever it held before.
    /// </summary>
    public user_context userContext{set
    {
        if(this._userContext==value)
            return;
        this._userContext=value;
    }}

    public override void create()
    {
        add(cardListView=new CardListView(){userContext=_userContext,onDelete=a=>handleDelete(a),onCopy=a=>handleCopy(a)});
        add(homeTopLeftToolbar=new HomeTopLeftToolbar(){userContext=_userContext});
        add(homeTopRightToolbar=new HomeTopRightToolbar(){userContext=_userContext});
        add(frameReadOnlyView=new FrameReadOnlyView(){userContext=_userContext});
    }

    public override void style()
    {
        background=theme.background??color.white;
        homeTopLeftToolbar.style();
        homeTopRightToolbar.style();
    }

    public override void wireEvents()
    {
        // The preview and the toolbar change only after the design loads.
        cardListView.ItemSelected=(type,row)=>trySelectAndSetPreviewModel(row);
        cardListView.wireEvents();
        homeTopLeftToolbar.wireEvents();
        homeTopRightToolbar.wireEvents();
        homeTopRightToolbar.editButton.action=this.openEditViewForModel;
        homeTopLeftToolbar.openFileButton.onClick=a=>openFile(a);
    }
    /// <summary>Imports the package file the user picks; its designs join the list.</summary>
    async void openFile(IPortableView button){
        if(await global::frame.view.home.PackageImportDialog.show(_userContext,button.nativeView)) cardListView.reloadCards();
    }
    void openEditViewForModel(string type,string id){
        var dao=user_context.daos[type];
		// The loaded model picks which editor opens; a failure shows an alert and is written to
		// the console.
		dao.type_iterator.beam_from_handle(_userContext,type,id).subscribe(designHandle=>{
                var design=designHandle.analysisModel.load();
                // The with expression passes a copy whose collection is the type; the loaded
                // design itself is unchanged.
                if(design is BeamAnalysisModel beam) jalrofen.app.Platform.Current.UIFramework.pushp<DesignViewActivity>(_userContext,beam with{collection=type},default);
                else jalrofen.app.Platform.Current.UIFramework.pushp<FrameDesignViewActivity>(_userContext,new edit_frame_design_context{collection=type,frameDesignId=id},default);
                return;
            },x=>{
                jalrofen.transport.window.alert(x.ToString());
                Console.WriteLine(x.ToString());
            });  
    }

    public override void unwireEvents()
    {
        cardListView.ItemSelected=null;
        cardListView.unwireEvents();
        homeTopLeftToolbar.unwireEvents();
        homeTopRightToolbar.unwireEvents();
    }

    public override void LayoutSubviews()
    {
        var _frame=moveframeToOrigin(frame);
        // Wider than high gives the desktop layout, otherwise mobile: 1024 by 768 is desktop, and
        // 768 by 1024 is mobile.
        if(_frame.width>_frame.height)
            layoutDesktopView(_frame);
        else
            layoutMobileView(_frame);
    }

    void layoutMobileView(rectangle _frame){
        // Example, width 400: top buttons are 80 and right buttons 88 (truncated from 88.9). The
        // left toolbar is then 160 by 200, the list starts 220 down and is 292 wide, and the
        // preview starts at x 180 and is 210 wide.
        int topMenuButtonWidth=(int)(_frame.width/5);
        int rightMenuButtonWidth=(int)(_frame.width/4.5);
        int padding=10;

        // the list below the top left toolbar, left of the right one; the preview right of the top left toolbar
        cardListView.place(_frame.x,_frame.y+padding*2+(int)(topMenuButtonWidth*2.5),_frame.width-rightMenuButtonWidth-padding*2,_frame.height-padding*2-(int)(topMenuButtonWidth*2.5));
        homeTopLeftToolbar.place
            (_frame.x+padding,_frame.y+padding,topMenuButtonWidth*2,(int)((topMenuButtonWidth)*2.5));
        homeTopRightToolbar.place
            (_frame.x2-rightMenuButtonWidth-padding,_frame.y2-rightMenuButtonWidth*3-padding*10,rightMenuButtonWidth,rightMenuButtonWidth*3+padding*10);

        frameReadOnlyView.place
			(_frame.x+padding*2+topMenuButtonWidth*2,_frame.y+padding,_frame.width-padding*3-topMenuButtonWidth*2,(int)(topMenuButtonWidth*2.5));
    }

    void layoutDesktopView(rectangle _frame){
        int padding=10;

        // designListWidth is the width of the preview column on the right. Example, 1200 by 800:
        // the column is 480 and buttons 80, the list sits at y 220 and is 600 wide, the right
        // toolbar is 80 by 340 at x 620, and the preview runs from x 710 to 1190.
        int designListWidth=(int)(_frame.width/2.5);
        int buttonWidth=(int)(_frame.height/10);
        int listTop=padding*2+(int)(buttonWidth*2.5);
        homeTopLeftToolbar.place
            (_frame.x+padding,_frame.y+padding,buttonWidth*2,(int)(buttonWidth*2.5));
        cardListView.place(_frame.x,_frame.y+listTop,_frame.width-designListWidth-buttonWidth-padding*4,_frame.height-listTop);
        homeTopRightToolbar.place
            (_frame.x2-designListWidth-buttonWidth-padding*2,_frame.y2-buttonWidth*3-padding*10,buttonWidth,buttonWidth*3+padding*10);
        frameReadOnlyView.place
			(_frame.x2-designListWidth-padding,
				_frame.y+padding,
				designListWidth,
				_frame.height-padding*2);           
    }

    void handleDelete((string type, string id)a){
        // Removes the stored design through the dao for its type; nothing here reloads the cards.
        user_context.daos[a.type].delete_by_id(a.id);
    }

    /// <summary>Stores a copy of the design under a new id (a frame's members' beams with it), and gives its id.</summary>
    string handleCopy((string type, string id)a){
        // New ids and revisions are 32 hex digits without dashes; both timestamps share one
        // Unix-millisecond time.
        var id=Guid.NewGuid().ToString("N");
        var now=DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        var store=jalrofen.apps.persistence.PersistenceService.Current();
        // First throws InvalidOperationException when no stored design has the id. Any loaded type
        // other than the two cases stores nothing, yet the new id is still returned.
        switch(user_context.daos[a.type].type_iterator.all(_userContext).First(h=>h.info.id==a.id).analysisModel.load()){
        case BeamAnalysisFile beam:
            user_context.daos[a.type].store(_userContext,beam with{id=id,revision=Guid.NewGuid().ToString("N"),createdOn=now,updatedOn=now});
            break;
        case FrameDesignFile frame:
            user_context.daos[a.type].store(_userContext,frame with{id=id,revision=Guid.NewGuid().ToString("N"),createdOn=now,updatedOn=now});
            // Each member beam is copied unchanged from the old frame's beam collection to the new
            // one's; connections without a stored beam are skipped.
            foreach(var c in frame.connections)
                if(store.loadObject<BeamAnalysisFile>(_userContext,ixsavo.view.app.SHEndpoints.frame_beam+"/"+a.id,c.id,null) is BeamAnalysisFile member)
                    store.storeObject(_userContext,ixsavo.view.app.SHEndpoints.frame_beam+"/"+id,member,false,false);
            break;
        }
        return id;
    }

    protected override void tryUpdateViewModel()
    {
        cardListView.reloadCards();
        // The error alert, if any, is inset 20 from the left and top, is 40 narrower than the view
        // and is 100 high.
        errorAlert?.place(frame.x+20,frame.y+20,frame.width-40,100);
    }


    void trySelectAndSetPreviewModel((string type, string id)selected)
    {
        var lastSelectedId = selected.id;
        var dao=user_context.daos[selected.type];
        // Each selection makes a new preview view before the load starts.
        this.previewDesignView=new ReadOnlyDesignView();
        this.previewDesignView.userContext=_userContext;
        dao.type_iterator.beam_from_handle(_userContext,selected.type,lastSelectedId).subscribe(designHandle=>{
            this.previewDesignView.analysisModel=designHandle.analysisModel;
            this.previewDesignView.designInfoModel=designHandle.info;
            // This must run before activePreviewView is updated, so that the previous preview is
            // the one detached.
            this.selectAndSetPreviewModel(selected);
            this.activePreviewView=this.previewDesignView;

            return;
        },x=>{
            jalrofen.transport.window.alert(x.ToString());
            Console.WriteLine(x.ToString());
        }); 
    }

    void selectAndSetPreviewModel((string type, string id)selected){
        // The toolbar's handle has no share hash or password; a non-null id enables its buttons.
        frameReadOnlyView.setModel(selected.type,selected.id);
        errorAlert?.place(frame.x+20,frame.y+20,frame.width-40,100);
        homeTopRightToolbar.documentHandle=(selected.type,selected.id,null,null);
        homeTopRightToolbar.frameController=frameReadOnlyView.controller;
        // a beam design shows in its own read-only design view, where the frame view stands
        if(activePreviewView!=null) activePreviewView.Parent=null;
        // A visible frame view shows the selection itself, so the beam preview is not added and
        // the toolbar's beam controller stays as it was.
        if(!frameReadOnlyView.hidden) return;
        add(previewDesignView);
        homeTopRightToolbar.controller=previewDesignView.controller;
        previewDesignView.style();
        previewDesignView.wireEvents();
        previewDesignView.frame=frameReadOnlyView.frame;
    }
}

}
