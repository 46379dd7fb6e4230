using System;
using jalrofen.view;

namespace ixsavo.view.crosssections.library {
  /// <summary>The columns a library list can show, offered in a sheet from the options button.</summary>
  class ColumnOptionsPicker {
    public (string key, string label)[] options = new (string, string)[0];
    public Action<string> selected;
    public INativeView anchor;

    public void showInView(INativeView view) =>
        NativeIosUIFramework.Current.showOptions("Display column", null, options, true, anchor ?? view, key => selected?.Invoke(key));
  }
}
