using System.Collections.Generic;
using jalrofen.config;

namespace ixsavo.view.design.loadlist
{
    /// <summary>A view's styles by name; the unnamed one (null) is its normal style.</summary>
    internal class stylesheets
    {
        readonly Dictionary<string, stylesheet> byName = new Dictionary<string, stylesheet>();
        public stylesheet this[string name] { get => byName.TryGetValue(name ?? "", out var s) ? s : default; set => byName[name ?? ""] = value; }
        public void Clear() => byName.Clear();
    }
}
