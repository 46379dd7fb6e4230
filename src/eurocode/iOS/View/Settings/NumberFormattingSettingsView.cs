/*
 * Lets the user choose how numbers are displayed. Under the first title sit a threshold button and
 * a precision button side by side; under the second, one button for each significant-figure count
 * from 8 down to 3. Children are added in that order, so the six count buttons are the last six
 * member views and are found by counting back from the end. Tapping the threshold or precision
 * button advances its title, rebuilds the notation with the new value, reports it through
 * onSettingsModified, stores it in the app configuration and refreshes the highlighting.
 * userContext must be set before create, and the theme before onUpdateViewModel.
 */
using System;
using System.Linq;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.app;
using ixtaro.app;
using bim.core.framework.view;
using jalrofen.core.config;
using ixtaro.numerics;
using CoreGraphics;

using jalrofen.config;
using jalrofen.drawing;
using jalrofen.log;


using Common.Logging.Simple;
using bim.callouts.frame;
using bim.cli.view;
using bim.view;
using Callouts;
using RectangleF = jalrofen.drawing.rectangle;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.log;

namespace ixsavo.view.settings
{
  internal partial class NumberFormattingSettingsView : PortableGroupView
  {
    //=========================
    // internal state
    //=========================

    const int MIN_SIG_FIGS = 3;
    const int MAX_SIG_FIGS = 8;

    user_context currentUserContext;

    System.Action<jalrofen.app.number_display_formatting> settingsModified;
    
    PortableLabelView title1;
    PortableLabelView title2;
    PortableButton scientificButton;
    PortableButton engineeringButton;

    jalrofen.core.config.theme currentTheme;

    //=========================
    // properties
    //=========================
    
    public jalrofen.app.user_context userContext { set{currentUserContext = value;} }
    public System.Action<jalrofen.app.number_display_formatting> onSettingsModified{ set{ settingsModified = value; } }
    public jalrofen.core.config.theme theme { set{currentTheme = value; styleButtons();} }

    /// <summary>
    /// Replaced by the stored notation after each threshold or precision change; onUpdateViewModel
    /// highlights the count that matches its precision.
    /// </summary>
    public number_display_formatting notation;

    //=========================
    // override PortableView
    //=========================

    public override void create()
    {
      base.create();

      add(title1 = new PortableLabelView(){ text = "Scientific Notation Threshold", lines = 0});
      add(title2 = new PortableLabelView(){ text = "How many significant figures to retain?", lines = 0});
      add(scientificButton = new PortableButton(){ userContext = currentUserContext });
      add(engineeringButton = new PortableButton(){ userContext = currentUserContext });

      // Counts are added from 8 down to 3, six buttons in all.
      for(var x = MAX_SIG_FIGS; x >= MIN_SIG_FIGS; x--){
        var button = new PortableButton(){ userContext = currentUserContext, text = x.ToString()};
        add(button);
      }
    }

    public override void style()
    {
      base.style();
      var theme = currentUserContext.fetch<jalrofen.core.config.theme>("app");
      
      title1.font = theme.font_medium_20;
      title1.color = theme.front_color;

      title2.font = theme.font_medium_20;
      title2.color = theme.front_color;

      scientificButton.font = theme.font_16;
      scientificButton.color = theme.front_color2;
      scientificButton.textColor = theme.accent_color;

      engineeringButton.font = theme.font_16;
      engineeringButton.color = theme.front_color2;
      engineeringButton.textColor = theme.accent_color;

      for(var x = MAX_SIG_FIGS - MIN_SIG_FIGS; x >= 0; x--){
        // With the ten children added in create, offset x picks index 9 − x, so x 5 is the button
        // labelled 8 and x 0 the one labelled 3.
        var button = ListMemberViews().ElementAt(ListMemberViews().Count()-1-x);
        button.font = theme.font_16;
        button.color = theme.front_color2;
        button.textColor = theme.accent_color;
      }
    }

    public override void wireEvents()
    {
      base.wireEvents();

      for(var x = MAX_SIG_FIGS - MIN_SIG_FIGS; x >= 0; x--){
        (x, ListMemberViews().ElementAt(ListMemberViews().Count()-1-x))._(t=>
        {  
          t.Item2.wireEvents();
          // The click passes the offset x, not the count: 5 for the button labelled 8.
          t.Item2.onClick = _ => onButtonClicked(t.Item1);
        });
      }

      scientificButton.onClick = _ =>
      {
        // The threshold button changes the notation's value and the precision button below changes
        // its precision. The result passes through @checked before it is reported and stored, and
        // this.notation then reads the stored value back.
        scientificButton.title = next(scientificButton.title);
        var notation = number_display_formatting.revert((this.notation.value, this.notation.precision));
        var vnotation = number_for_input.parse(scientificButton.title, currentUserContext.fetch<config_data>("app").settings.units);
        notation.value = (int)vnotation;
        notation = number_display_formatting.@checked(notation.value, notation.precision);
        settingsModified?.Invoke(number_display_formatting.revert(notation));
        currentUserContext.fetch<jalrofen.app.config_data>("app").settings.notation = number_display_formatting.revert(notation);
        this.notation = currentUserContext.fetch<jalrofen.app.config_data>("app").settings.notation;
        onUpdateViewModel();
      };

      engineeringButton.onClick = _ =>
      {
        engineeringButton.title = next(engineeringButton.title);
        var notation = number_display_formatting.revert((this.notation.value, this.notation.precision));
        var vnotation = number_for_input.parse(engineeringButton.title, currentUserContext.fetch<config_data>("app").settings.units);
        notation.precision = (int)vnotation;
        notation = number_display_formatting.@checked(notation.value, notation.precision);
        settingsModified?.Invoke(number_display_formatting.revert(notation));
        currentUserContext.fetch<jalrofen.app.config_data>("app").settings.notation = number_display_formatting.revert(notation);
        this.notation = currentUserContext.fetch<jalrofen.app.config_data>("app").settings.notation;
        onUpdateViewModel();
      };
    }

    public override void unwireEvents()
    {
      for(var x = MAX_SIG_FIGS - MIN_SIG_FIGS; x >= 0; x--)
        (x, ListMemberViews().ElementAt(ListMemberViews().Count()-1-x))._(t=>
        {
          t.Item2.unwireEvents();
          t.Item2.onClick = _ => {};
        });

      scientificButton.onClick = _ => {};
      engineeringButton.onClick = _ => {};
      base.unwireEvents();
    }

    public override void LayoutSubviews()
    {
      base.LayoutSubviews();

      var width = bounds.width-24;

      title1.frame = new RectangleF(12, 8, width, 0);
      title1.sizeToFit();

      // The second title sits below the first title, a 48-high button row and 12 of spacing on
      // each side of that row.
      title2.frame = new RectangleF(12, 8 + title1.height + 12 + 48 + 12, width, 0);
      title2.sizeToFit();

      // Columns of 150-wide buttons with 18 between them, at least one column; a 400-wide view
      // leaves width 376, giving floor(394 / 168) = 2 columns.
      var columns = Math.Max(1, (int)Math.Floor((width + 18) / (150 + 18)));
      var i = 0;
      // Every child after the two titles is placed in the grid, with the threshold and precision
      // buttons as its first two cells. Those two get their own frames below, so the count buttons
      // start at the third cell.
      foreach (var button in ListMemberViews().Skip(2)){
        button.frame = new RectangleF(
          12 + (i % columns) * (150 + 18),
          title2.y + title2.height + 16 + (i / columns)*(48+8), 150, 48);
        i++;
      }

      var halfWidth = (width - 4) / 2;
      // The threshold and precision buttons split the width, with 4 between them.
      scientificButton.frame = new RectangleF(12,
        title1.y + title1.height + 12, halfWidth, 48);
      engineeringButton.frame = new RectangleF(12 + halfWidth + 4,
        title1.y + title1.height + 12, halfWidth, 48);
    }

    public override void onUpdateViewModel()
    {
      base.onUpdateViewModel();

      // The titles show the notation stored in the app configuration.
      scientificButton.title = (currentUserContext.fetch<jalrofen.app.config_data>("app").notation.value).ToString();
      engineeringButton.title = (currentUserContext.fetch<jalrofen.app.config_data>("app").notation.precision).ToString();

      for(var x = MAX_SIG_FIGS - MIN_SIG_FIGS; x >= 0; x--){
        var button = ListMemberViews().ElementAt(ListMemberViews().Count()-1-x);
        var precision = x + MIN_SIG_FIGS;
        // The count equal to notation.precision gets the accent background with accent text
        // colour; the others get front_color2 with accent text.
        button.color = (notation.precision == precision) ? currentTheme.accent_color : currentTheme.front_color2;
        button.textColor = (notation.precision == precision) ? currentTheme.accent_text_color : currentTheme.accent_color;
      }
    }

    //=========================
    // private methods
    //=========================

    void styleButtons()
    {}
  }
}
