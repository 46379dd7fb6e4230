using Foundation;
using UIKit;

using jalrofen.drawing;
using jalrofen.config;

namespace jalrofen.view {
    internal class LabelButtonUIViewEx : PortableButton {

        public string Caption { set { _caption = value; invalidate(); } }
        private string _caption;

        public bool fitFontSize;

        protected override void drawForegroundHandler(IGraphics g) {
            if (_caption != null) {
                double fontSize = Font.buttonLabel;
                while (g.font(fontSize, bold: true).preciseTextWidthMinSpacing(_caption) >= frame.width) {
                    fontSize -= 0.25;
                }

                font f = g.font(fontSize, bold: true);
                g.drawString(_caption, location: this.frame.mid, anchor: 0, kern: f.recommendedMaterialKerning, drawLeftEdge: false, drawRightEdge: false);
            }
        }

    }
}
