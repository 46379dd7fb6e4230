/*
 * Builds a horizontally scrolling strip of template cards on a dark background: one card for each
 * entry in the bundled library index, then one card for a blank custom frame. create installs a
 * scroll handler and builds the cards. wireEvents adds the cards as subviews and unwireEvents
 * removes them, so create must run before either. LayoutSubviews sizes each card from its width
 * percentage of the strip. A click reaches whichever handler is in onNewCardClicked or
 * onNewFrameCardClicked at the moment of the click.
 */
using System;
using System.Linq;
using PointF = jalrofen.vectors.Vector;
using RectangleF = jalrofen.drawing.rectangle;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.app;
using ixtaro.app;
using bim.core.framework.view;
using ixsavo.model.design;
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
using CoreGraphics;
using Eurocode.iOS.View.Home;
using frame.controller;
using frame.controller.analysischeck;
using frame.controller.persistence;
using frame.model.file;
using frame.view.home;
using jalrofen.app;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.io;
using jalrofen.log;
using jalrofen.structs;
using jalrofen.view;
using jalrofen.view.numerics;
using ixtaro.app;
using ixtaro.callout;
using ixtaro.model;
using ixtaro.model.standards.design_options;
using Ketchup.estimates_export;
using Newtonsoft.Json;
using ixsavo.app;
using ixsavo.config;
using ixsavo.controller;
using ixsavo.controller.analysischeck;
using ixsavo.controller.persistence;
using ixsavo.model.design;
using ixsavo.model.design.engineering;
using ixsavo.model.file;
using ixsavo.model.limits;
using ixsavo.model.plots;
using ixsavo.model.results;
using ixsavo.view;
using ixsavo.view.design.editor;
using ixsavo.view.home;
using zap;
using zap.model;


namespace ixsavo.view.home 
{
  internal class BeamTemplatesView : PortableHorizontalScrollView
  {
    user_context currentUserContext;
    PortableButton[] cards;

    System.Action<BeamAnalysisModel> newCardClicked;
    System.Action<FrameDesignFile> newFrameCardClicked;

    /// <summary>
    /// Keeps the context for cards built later and passes it to cards already built; before create,
    /// cards is null and the loop runs over an empty array.
    /// </summary>
    public user_context userContext { 
      set{
        currentUserContext = value;
        foreach(var c in cards ?? new PortableButton[0])
          c.userContext = value;
      } 
    }
    
    double cardPadding{ get {return 12;}}

    public System.Action<BeamAnalysisModel> onNewCardClicked { set{newCardClicked = value;} }
    public System.Action<FrameDesignFile> onNewFrameCardClicked { set{newFrameCardClicked = value;} }

    public override void create()
    {
      base.create();

      // Moves the container by at most 12 points, in proportion to how far it is scrolled.
      // Example: content 300 high and a container 200 high give ds 100, so at y 50, u is 0.5 and
      // the container is set to y −6. When the content is no taller than the container, nothing
      // changes.
      OnScroll += container=> 
      {
        var ds = contentSize.h - container.size.h;
        if (ds <=0)
          return;

        var u = container.y / ds;
        var offset = u * 12;
        container.y = -offset;
      };

      background = new color(41,41,41);

      populateAllCards();
    }

    void populateAllCards()
    {
      var collectionId = "eurocode-standard-library-2";
      // Each index entry supplies id, Title, Desc and previewImage; a missing Title or Desc leaves
      // that text null, while id is read without a null check.
      var allDesignTypes = constant_list.read(FileUtils.fromFullPath(GlobalState.getPath("resources/assets/"+collectionId+"/database/library-index.yml")));
      
      cards = allDesignTypes.select<PortableButton>((d, v) => {
        var TypeId = v["id"].ToString();
        var Desc = v["Desc"]?.ToString();
        var Title = v["Title"]?.ToString();

        // onSelect reads newCardClicked only when the card is selected, so a handler assigned
        // after create still receives the chosen model.
        var beamCard = new BeamTemplateCard() { 
          designId = TypeId ,
          cardTitle = Title,
          cardDescription = Desc,
          cardPreview = GlobalState.getPath("resources/assets/"+collectionId+"/images/" + v["previewImage"]),
          widthPercent = 48,
          userContext = currentUserContext,
          onSelect = a => newCardClicked?.Invoke(a)
        };

        return beamCard;
      }).AddWithValue(() => {
        // The untitled name and the new frame are made once, when the cards are built, so every
        // selection of this card passes that same frame object.
        var framedName = FileUtils.findNextUntitledName();
        var newFrame = FrameUtils.newFrameAt(framedName, "previewImage");        

        var frameCard = new global::frame.view.home.FrameTemplateCard() {
          designId = "framed-user-model",
          cardTitle = "Custom 2D Frame",
          cardDescription= "Create a custom design of any number of spans and support types.",
          cardPreview = GlobalState.getPath("resources/icons/blank_document_alt.png"),
          userContext = currentUserContext,
          onSelect = a => newFrameCardClicked?.Invoke(newFrame)
        };

        return frameCard;
      }).ToArray();
    }

    public override void wireEvents()
    {
      foreach(var c in cards){        
        c.wireEvents();
        AddView(c);
      }
      base.wireEvents();
    }
    
    public override void unwireEvents()
    {
      base.unwireEvents();
      foreach(var c in cards){
        c.unwireEvents();
        RemoveView(c);
      }
    }

    public override void LayoutSubviews()
    {
      base.LayoutSubviews();

      // Cards first take the strip's full height; the loop at the end then replaces their frames.
      foreach(var c in cards)
        c.frame = c.frame.withHeight(frame.size.h);

      var allCards = cards.WithAppendedValue(null);
      // Each card weighs its width percentage of the strip plus 2, and the appended null weighs
      // cardPadding plus 2. On a 400-wide strip, a card at 48 percent weighs 194 and the null
      // weighs 14. contentSize is the sum of the same weights, with zero height.
      var allSplits = allCards.splitWeights(0, c=> (float)(c is null ? cardPadding : c.widthPercent*frame.size.w/100)+2);

      contentSize = new PointF((float)allCards.Sum(c => (float)(c is null ? cardPadding : c.widthPercent*frame.size.w/100)+2), 0);
      
      int i = 0;
      foreach(var crd in cards) {
        // Each card is inset by cardPadding on the left, top and bottom, and takes the span
        // between its split offsets less cardPadding.
        crd.frame = new RectangleF(cardPadding + allSplits[i], cardPadding, allSplits[i+1]-allSplits[i]-cardPadding, frame.size.h-cardPadding*2);
        i+=2;
      }
    }
  }
}
