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

namespace ixsavo.view.home{
class DesignListView : PortableGroupView
{
    HomeTopLeftToolbar homeTopLeftToolbar;
    HomeTopRightToolbar homeTopRightToolbar;
    DesignView previewDesignView;
    BeamDesignViewController previewController;
    BeamAnalysisModel previewModel;
    FrameReadOnlyView frameReadOnlyView;
    user_context _userContext;
    IPortableView activePreviewView;
    bool hidePreview;
    ErrorAlert errorAlert;
    CardListView cardListView;

    public user_context userContext{set
    {
        if(this._userContext==value)
            return;
        this._userContext=value;
    }}

    public override void create()
    {
        add(cardListView=new CardListView(){userContext=_userContext,onDelete=a=>handleDelete(a)});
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
		dao.type_iterator.beam_from_handle(_userContext,type,id).subscribe(designHandle=>{
                var design=designHandle.analysisModel.load();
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
        if(_frame.width>_frame.height)
            layoutDesktopView(_frame);
        else
            layoutMobileView(_frame);
    }

    void layoutMobileView(rectangle _frame){
        int topMenuButtonWidth=(int)(_frame.width/5);
        int rightMenuButtonWidth=(int)(_frame.width/4.5);
        int padding=10;

        cardListView.place(_frame.x,_frame.y,_frame.width,_frame.height);
        homeTopLeftToolbar.place
            (_frame.x+padding,_frame.y+padding,topMenuButtonWidth*2,(int)((topMenuButtonWidth)*2.5));
        homeTopRightToolbar.place
            (_frame.x2-rightMenuButtonWidth-padding,_frame.y2-rightMenuButtonWidth*3-padding*10,rightMenuButtonWidth,rightMenuButtonWidth*3+padding*10);

        frameReadOnlyView.place
			(_frame.x+padding,_frame.y+padding,_frame.width-padding*2,_frame.height-padding*2);
    }

    void layoutDesktopView(rectangle _frame){
        int padding=10;

        int designListWidth=(int)(_frame.width/2.5);
        cardListView.place(_frame.x,_frame.y,_frame.width-designListWidth-padding*2,_frame.height);
        frameReadOnlyView.place
			(_frame.x2-designListWidth-padding,
				_frame.y+padding,
				designListWidth,
				_frame.height-padding*2);           
    }

    void handleDelete((string type, string id)a){
        user_context.daos[a.type].delete_by_id(a.id);
    }

    protected override void tryUpdateViewModel()
    {
        cardListView.reloadCards();
        errorAlert?.place(frame.x+20,frame.y+20,frame.width-40,100);
    }


    void trySelectAndSetPreviewModel((string type, string id)selected)
    {
        var lastSelectedId = selected.id;
        var dao=user_context.daos[selected.type];
        this.previewDesignView=new DesignView();
        this.previewDesignView.userContext=_userContext;
        dao.type_iterator.beam_from_handle(_userContext,selected.type,lastSelectedId).subscribe(designHandle=>{
            this.previewDesignView.controller=previewController=new BeamDesignViewController{userContext=_userContext,readOnlyMode=true};
            this.previewModel=designHandle.analysisModel.load() as BeamAnalysisModel;
            this.selectAndSetPreviewModel(selected);
            this.activePreviewView=this.previewDesignView;

            return;
        },x=>{
            jalrofen.transport.window.alert(x.ToString());
            Console.WriteLine(x.ToString());
        }); 
    }

    void selectAndSetPreviewModel((string type, string id)selected){
        frameReadOnlyView.setModel(selected.type,selected.id);
        errorAlert?.place(frame.x+20,frame.y+20,frame.width-40,100);
        homeTopRightToolbar.documentHandle=(selected.type,selected.id,null,null);
        homeTopRightToolbar.controller=previewController;
        homeTopRightToolbar.frameController=frameReadOnlyView.controller;
        // a beam design shows in its own read-only design view, where the frame view stands
        if(activePreviewView!=null) activePreviewView.Parent=null;
        if(previewModel==null) return;
        add(previewDesignView);
        previewDesignView.style();
        previewDesignView.wireEvents();
        previewController.resume(selected.type,previewModel);
        previewDesignView.frame=frameReadOnlyView.frame;
    }
}

}
