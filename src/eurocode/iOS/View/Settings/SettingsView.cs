/*
 * Builds the settings screen as a vertical scroll view that stacks, from top to bottom, number
 * formatting, the unit buttons, the design method picker and the version view. create reads the
 * "app" config from the user context, with a new config_data as the fallback, and passes its
 * notation and units to the children. wireEvents and unwireEvents pass through to the formatting
 * and design method views. LayoutSubviews chains each frame off the previous one's bottom and sets
 * the scroll content size from the last one.
 */
using System;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using ixsavo.view.design.editor;

namespace ixsavo.view.settings
{
  /// <summary>The app's settings: number formatting, units and the design method, with the app's version below.</summary>
  internal class SettingsView : PortableVerticalScrollView
  {
    public readonly NumberFormattingSettingsView formattingView = new NumberFormattingSettingsView();
    public readonly UnitsSettingsView units = new UnitsSettingsView();
    readonly DesignMethodView designMethodView = new DesignMethodView();
    readonly AppVersionView versionView = new AppVersionView();

    /// <summary>Raised with the design method the user chose ("US ASD", "US LRFD"...).</summary>
    public event Action<string> OverrideCriteria;

    /// <summary>The design method shown as chosen.</summary>
    public string designMethod { set { designMethodView.designMethod = value; designMethodView.onUpdateViewModel(); } }

    /// <summary>The bar over the settings where they stand in a side panel (its close area closes them).</summary>
    public ixsavo.view.components.SimpleNavigationTopToolbar topToolbar { get; } = new ixsavo.view.components.SimpleNavigationTopToolbar();

    public override void create()
    {
      var config = userContext.getOrSet("app", () => new config_data(), true);
      formattingView.userContext = userContext;
      formattingView.notation = config.notation;
      units.units = config.settings.units;
      // The lambda reads OverrideCriteria only when the user picks a method, so subscribers added
      // after create still receive the choice.
      designMethodView.onValueChanged = method => OverrideCriteria?.Invoke(method);
      add(formattingView, units, designMethodView, versionView);
    }

    public override void style()
    {
      background = theme.background ?? color.white;
      formattingView.theme = versionView.theme = theme;
      formattingView.style();
      designMethodView.style();
      foreach (var button in units.children) button.style();
    }

    public override void wireEvents()
    {
      base.wireEvents();
      formattingView.wireEvents();
      formattingView.onUpdateViewModel();
      designMethodView.wireEvents();
    }

    public override void unwireEvents()
    {
      // Children are unwired before the base class, the reverse of the order in wireEvents.
      formattingView.unwireEvents();
      designMethodView.unwireEvents();
      base.unwireEvents();
    }

    public override void LayoutSubviews()
    {
      formattingView.frame = new rectangle(0, 0, bounds.width, 320);
      // The units view starts under the fixed 320-point formatting area, and the later frames
      // start at the bottom of the one above, so a longer units list pushes the rest down.
      units.frame = new rectangle(0, 320, bounds.width, units.desiredHeight);
      designMethodView.frame = new rectangle(0, units.frame.bottom, bounds.width, designMethodView.desiredHeight);
      versionView.frame = new rectangle(0, designMethodView.frame.bottom, bounds.width, 80);
      // The scroll height is the version view's bottom, for example 320 + 344 + method height + 80
      // when there are six unit buttons.
      contentSize = new Vector(bounds.width, versionView.frame.bottom);
    }
  }
}
