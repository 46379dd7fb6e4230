/*
 * A home-screen card that draws a title and a description and, when tapped, builds a beam design
 * from its stored factory and hands it to onSelect. Setting designId or calling setDesignModel
 * replaces that factory, and the last one set wins.
 */
using System;
using Newtonsoft.Json;
using beamer.model.crosssection;
using beamer.model.crosssection.description;
using geotu;
using geotu.hashing;
using jalrofen.app;
using jalrofen.core.config;
using jalrofen.util;
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.common.dao;
using ixsavo.model.design;
using ixsavo.view.beam;
using ixsavo.view.design.menu.section;

namespace ixsavo.view.home{
class BeamTemplateCard : PortableButton
{
    user_context _userContext;
    public readonly ixsavo.view.beam.BeamView beamView;
    public Func<BeamAnalysisModel>? _modelFactory;
    public user_context userContext{set
    {
        if(this._userContext==value)
            return;
        this._userContext=value;
    }}

    theme theme=>theme.lightTheme!.with_fill_color(color.white);

    /// <summary>The template's id: its beam is the library's file of that name.</summary>
    public string designId{set=>setDesignModel(()=>JsonConvert.DeserializeObject<BeamAnalysisFile>(jalrofen.io.FileUtils.fromFullPath(ixtaro.app.GlobalState.getPath("resources/assets/eurocode-standard-library-2/database/"+value+".json"))));}
    public string cardTitle{get;set;}
    public string cardDescription{get;set;}
    public string cardPreview{get;set;}
    /// <summary>Called with a new beam design, the template's, when the card is tapped.</summary>
    public Action<BeamAnalysisModel> onSelect{get;set;}

    public BeamTemplateCard()
    {
    }

    public override void paint(IGraphics g)
    {
        base.paint(g);
        // The texts sit at fixed offsets, 12 in from the left, at heights 28 and 48; a null text
        // draws as empty.
        g.drawText(cardTitle??"",theme.font_bold_16,new SolidBrush(theme.front_color),new point(12,28));
        g.drawText(cardDescription??"",theme.smallBodyFont,new SolidBrush(theme.secondary_text_color),new point(12,48));
    }

    public void setDesignModel(Func<BeamAnalysisModel>? modelFactory)
    {
        _modelFactory=modelFactory;
    }

    protected override void touchesUpInside()
    {
        base.touchesUpInside();
        // With no factory set, onSelect receives null.
        onSelect?.Invoke(_modelFactory?.Invoke());
    }
}

}
