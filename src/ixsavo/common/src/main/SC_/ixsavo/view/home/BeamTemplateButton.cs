using System;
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

    public BeamTemplateCard()
    {
    }

    public override void paint(IGraphics g)
    {
        base.paint(g);
    }

    public void setDesignModel(Func<BeamAnalysisModel>? modelFactory)
    {
    }
}

}
