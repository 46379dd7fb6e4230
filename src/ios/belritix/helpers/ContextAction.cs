/*
 * Holds the settings of one context menu action: a command id, an optional background colour, an
 * image, a text and a delete flag, each given through a write-only property.
 */
using jalrofen.drawing;
using jalrofen.core.config;

namespace jalrofen.view {
    class ContextAction {
        public string commandId { set => _commandId = value; }
        public color? backgroundColor { set => _backgroundColor = value; }
        public Bitmap image { set => _image = value; }
        public string text { set => _text = value; }
        public bool isDelete { set => _isDelete = value; }
        private string _commandId;
        private color? _backgroundColor;
        private Bitmap _image;
        private string _text;
        private bool _isDelete;
    }
}
