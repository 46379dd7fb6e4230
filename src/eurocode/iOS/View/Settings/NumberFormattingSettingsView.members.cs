using System.Collections.Generic;
using System.Linq;
using jalrofen.view;

namespace ixsavo.view.settings
{
  internal partial class NumberFormattingSettingsView
  {
    /// <summary>What the view's owner runs on top of the view's own creation.</summary>
    public System.Action createEx { get; set; }

    /// <summary>The view's buttons: the threshold and precision values, then one per number of significant figures.</summary>
    IEnumerable<PortableButton> ListMemberViews() => children.OfType<PortableButton>();

    /// <summary>The number after the button's, from MIN_SIG_FIGS to MAX_SIG_FIGS and round again: a tap on the threshold or precision button moves it on.</summary>
    static string next(string title) => (int.TryParse(title, out var n) && n >= MIN_SIG_FIGS && n < MAX_SIG_FIGS ? n + 1 : MIN_SIG_FIGS).ToString();

    /// <summary>The x-th significant-figures button was tapped: that many figures, past the minimum, are kept.</summary>
    void onButtonClicked(int x)
    {
      var config = currentUserContext.fetch<jalrofen.app.config_data>("app");
      config.settings.notation = jalrofen.app.number_display_formatting.@checked(notation.value, x + MIN_SIG_FIGS);
      notation = config.settings.notation;
      settingsModified?.Invoke(notation);
      onUpdateViewModel();
    }
  }
}
