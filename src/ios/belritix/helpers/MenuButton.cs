/*
 * A menu-style button that draws a caption with optional left and right icons, and each property
 * setter stores its value and calls invalidate so the button redraws. In the foreground pass,
 * icons are looked up in the bundle first, then among system images, and drawn as squares as tall
 * as the button; the caption follows, either centered or after the padding and the left icon.
 */
using Foundation;
using UIKit;
using CoreGraphics;

using jalrofen.drawing;
using jalrofen.config;

namespace jalrofen.view {
    internal class MenuButton : PortableButton {

        public string Caption { set { _caption = value; invalidate(); } }
        public string leftIcon { set { _leftIcon = value; invalidate(); } }
        public string rightIcon { set { _rightIcon = value; invalidate(); } }

        public double paddingH { set { _paddingH = value; invalidate(); } }
        public bool centered { set { _centered = value; invalidate(); } }
        public bool autoIconWidth { set { _autoIconWidth = value; invalidate(); } }
        public double spacing { set { _spacing = value; invalidate(); } }
        /// <summary>Shows the caption, with a check mark at the right when the item is on.</summary>
        public void setMenu(string caption, bool isChecked) { Caption = caption; rightIcon = isChecked ? "checkmark" : null; }

        private string _caption;
        private string _leftIcon, _rightIcon;
        /// <summary>
        /// The default horizontal padding is 2% of Metrics.shortSide.
        /// </summary>
        private double _paddingH = Metrics.shortSide * 0.02;
        private bool _centered = false;
        private bool _autoIconWidth = false;
        private double _spacing = 0;

        protected override void drawBackgroundHandler(IGraphics g) {
            base.drawBackgroundHandler(g);
        }

        protected override void drawForegroundHandler(IGraphics g) {
            var leftIconImage = _leftIcon;
            if (_autoIconWidth && leftIconImage != null) {
                var i = UIImage.FromBundle(leftIconImage) ?? UIImage.GetSystemImage(leftIconImage);
                if (i != null) {
                    float ratio = (float)(i.Size.Width / i.Size.Height);
                    leftIconImage = $"{leftIconImage}.{ratio.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture)}";
                }
            }

            var f = new Font(Font.Default.name, Font.buttonLabel);
            // A null caption is measured as an empty string, giving a zero-width size.
            var size = g.string__size(_caption ?? "", f);
            // The left icon's space is a square of the button height plus spacing, e.g. height 40
            // and spacing 4 give 44, or 0 with no icon.
            var iconWidth = leftIconImage == null ? 0 : bounds.height + _spacing;
            // The left icon starts paddingH from the left edge, and the right icon ends paddingH
            // from the right edge, e.g. width 200, height 40 and padding 8 put it at x 152.
            foreach (var (icon, x) in new[] { (_leftIcon, _paddingH), (_rightIcon, bounds.width - _paddingH - bounds.height) })
                if (icon != null) (UIImage.FromBundle(icon) ?? UIImage.GetSystemImage(icon))?.Draw(new CGRect(x, 0, bounds.height, bounds.height));
            // When not centered, x is paddingH plus the icon width, e.g. 8 + 44 = 52. When the
            // style has no color, the theme foreground is used.
            g.drawText(_caption, f, new SolidBrush(CurrentStyle.color ?? theme.foreground), new point(_centered ? bounds.mid.x - size.x / 2 : _paddingH + iconWidth, bounds.mid.y + size.y / 2));
        }
    }
}
