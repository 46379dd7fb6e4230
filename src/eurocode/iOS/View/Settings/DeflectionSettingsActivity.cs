/*
 * Runs the settings screen's SettingsView and writes the user's changes into the app's shared
 * configuration. Unit changes, notation changes from the formatting view and flip-moment changes
 * go through setFormatting, which updates each given setting and then saves the settings. A
 * design-method override sets the design code in the stored design state. It also sets that code,
 * together with its default limits, in the current FrameView's frame model. wireEvents attaches
 * the handlers and unwireEvents detaches them.
 */
using System;
using ixsavo.model.limits;
using frame.model.settings;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.app;
using ixtaro.app;
using ixtaro.callout;
using ixtaro.model.config;
using jalrofen.holypoly;
using jalrofen.io;
using jalrofen.structs;
using jalrofen.log;

using Common.Logging.Simple;
using bim.callouts.frame;
using bim.cli.view;
using bim.view;
using Callouts;

namespace ixsavo.view.settings
{
  internal class DeflectionSettingsActivity : PortableController<SettingsView>
  {
    //=========================
    // internal state
    //=========================
    document_settings_context? context {set;get;}
    /// <summary>The user's settings, in the app's configuration.</summary>
    jalrofen.app.UserSettings settings => slate.getOrSet("app", () => new jalrofen.app.config_data(), true).settings;

    //=========================
    // override PortableActivity
    //=========================
    public override void create()
    {
      base.create();
      view.userContext = userContext;
    }

    public override void wireEvents()
    {
      base.wireEvents();
      viewModel.units.OnUnitsChanged += onUnitsChanged;
      viewModel.OverrideCriteria += setDesignMethod;
      viewModel.formattingView.onSettingsModified = onNotationChanged;
      viewModel.formattingView.userContext = contextData;
      // The formatting view's createEx receives an empty action, wrapped so that any exception is
      // ignored.
      viewModel.formattingView.createEx = jalrofen.io.safe_lambda.ignore_exception(()=>
      {
      });
    }

    public override void unwireEvents()
    {
      viewModel.units.OnUnitsChanged -= onUnitsChanged;
      viewModel.OverrideCriteria -= setDesignMethod;
      viewModel.formattingView.onSettingsModified = null;
      base.unwireEvents();
    }

    public override void onUpdateViewModel()
    {
    }

    //=========================
    // private methods
    //=========================

    void setFormatting(jalrofen.config.LightweightUserUnitsFacade units, jalrofen.app.number_display_formatting? notation, bool? flipMoment)
    {
      // Any exception inside is swallowed and tagged with the serialized units. A null argument
      // leaves that setting alone, but the settings are saved every time.
      safe_lambda.eat_exception("update units >> "+units?.serialize2(), ()=>{
        if (units != null)
          funcs.tap_off(slate.getOrSet("app.user.units", ()=>LightweightUserUnitsFacade.createDefaults(), true), data=>{
            settings.units = units.Clone();
          });
        
        if (notation != null)
          funcs.tap_off(slate.getOrSet("app", () => new jalrofen.app.config_data(), true).settings, data=>{
            data.notation = notation.Value;
          });

        if (flipMoment != null)
        funcs.tap_off(slate.getOrSet("app.design", ()=>new design_app_state(), true), data=>{
          data.settings.flipMoments = flipMoment.Value;
        });

        PersistedAppSettings.keep(settings);
      });
    }

    void setDesignMethod(string designMethod)
    {
      if (string.IsNullOrEmpty(designMethod))
        return;

      funcs.tap_off(slate.getOrSet("app.design", ()=>new design_app_state(), true), data=>{
        // Spaces are removed before the enum name is matched; a name that still matches no member
        // makes Enum.Parse throw out of this method.
        data.analysisModel.designOptions.designCode = Enum.Parse<ixtaro.model.standards.design_options.DesignCodes>(designMethod.Replace(" ", ""));
      });

      // Failures while updating the frame view's model are ignored; by then the stored design
      // state above has already changed.
      safe_lambda.ignore_exception(()=> funcs.tap_off(NativeIosUIFramework.Current.getView<FrameView>()?.frameModel, mdl=>{
        funcs.tap_off(Enum.Parse<ixtaro.model.standards.design_options.DesignCodes>(designMethod.Replace(" ", "")), design_code=>{
          mdl.setDesignCode(design_code);
          // Changing the code also resets the limits to the defaults for that code.
          mdl.setAllLimits(LimitsFacade.default_for_code(design_code));
        });
      }));
    }

    void onUnitsChanged(jalrofen.config.LightweightUserUnitsFacade units)
    {
      setFormatting(units, null, null);
    }

    void onNotationChanged(jalrofen.app.number_display_formatting notation)
    {
      setFormatting(null, notation, null);
    }

    void onFlipMomentChanged(bool flipped)
    {
      setFormatting(null, null, flipped);
    }
  }
}
