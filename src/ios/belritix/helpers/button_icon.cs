using jalrofen.controls2;

namespace jalrofen.view {
    /// <summary>An icon slot of a button (left or right of its caption): the icon font's glyph by name, shown or hidden, and the data its parent lays it out by.</summary>
    internal class button_icon {
        readonly System.Action changed;
        public button_icon(System.Action changed) { this.changed = changed; }

        string _name;
        public string name { get => _name; set { _name = value; changed(); } }
        public bool visible { get; private set; }
        public object parentLayoutData { get; set; }
        public void show() { visible = true; changed(); }
        public void hide() { visible = false; changed(); }
        /// <summary>The glyph of symbols.fa the slot's name stands for.</summary>
        public string glyph => _name == null ? null : typeof(symbols.fa).GetField(_name)?.GetValue(null) as string;
    }
}
