using Foundation;
using UIKit;

using jalrofen.drawing;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.controls2;

namespace jalrofen.view {
    internal class LabelButtonUIViewEx : PortableButton {

        /// <summary>
        /// Caption, caption and text all write the same field, and each change repaints.
        /// </summary>
        public string Caption { set { _caption = value; invalidate(); } }
        public string caption { set => Caption = value; }
        /// <summary>What a tap on the button does.</summary>
        public System.Action OnTap { set => onClick = _ => value?.Invoke(); }
        public override string text { get => _caption; set => Caption = value; }
        private string _caption;

        public color? captionColor { set { _captionColor = value; invalidate(); } }
        private color? _captionColor;
        /// <summary>A glyph of the icon font (symbols.fa), drawn beside the caption or alone.</summary>
        public string icon { set { _icon = value; invalidate(); } }
        private string _icon;
        public color? iconColor { set { _iconColor = value; invalidate(); } }
        private color? _iconColor;
        public buttonshape buttonShape { get; set; }
        /// <summary>Where the centre of the button's image lies, from the button's centre.</summary>
        public point buttonImageCenter { get; set; }
        /// <summary>The sides of the button drawn with a border line.</summary>
        public border? borders { set { _borders = value; invalidate(); } }
        private border? _borders;

        public LabelButtonUIViewEx() { }
        public LabelButtonUIViewEx(string caption) { _caption = caption; }
        public LabelButtonUIViewEx(rectangle frame) { this.frame = frame; }
        public LabelButtonUIViewEx(string caption, color captionColor, color background) : this(caption) { _captionColor = captionColor; Background = background; }
        /// <summary>Whether the button is switched on (a toggle), and who hears it switch.</summary>
        public bool activated;
        /// <summary>The button's action, as onClick.</summary>
        public System.Action<IPortableView> pressAction { set => onClick = value; }
        public System.Action<IPortableView> onToggle;
        /// <summary>Styles the button in the theme's colours.</summary>
        public void styleInTheme() => style();
        /// <summary>Switches the button off (a toggle).</summary>
        public void clearSelected() { activated = false; invalidate(); }
        /// <summary>The size the caption needs, with the button's padding.</summary>
        public double idealWidth => Font.measureStringToSize(_caption ?? "", new Font(Font.Default.name, Font.buttonLabel, Font.Weight.Bold)).x + 24;
        /// <summary>
        /// The height is always the minimum touch size. The width is the bold caption's width plus
        /// 24, so a caption 60 wide gives 84.
        /// </summary>
        public double idealHeight => jalrofen.app.Constants.MinimumTouchSize;
        public jalrofen.vectors.Vector desiredSize => new jalrofen.vectors.Vector(idealWidth, idealHeight);
        public void sizeToFit() => size = desiredSize;
        /// <summary>Whether the button keeps the default height (a touch's) where its owner lays it out.</summary>
        public bool forceDefaultHeight;
        public color? customTextColor { set => captionColor = value; }
        /// <summary>Size changes between begin and end are laid out once, at the end.</summary>
        public void beginSizeUpdates() => sizeUpdates++;
        /// <summary>
        /// Nested begin/end pairs are counted, and only the end that brings the count back to zero
        /// asks for layout.
        /// </summary>
        public void endSizeUpdates() { if (--sizeUpdates == 0) setNeedsLayout(); }
        private int sizeUpdates;

        /// <summary>
        /// Text colour order: the caption colour, then the current (normal or pressed) style's
        /// colour, then the theme foreground.
        /// </summary>
        color foreground => _captionColor ?? CurrentStyle.color ?? theme.foreground;

        protected override void drawBackgroundHandler(IGraphics g) {
            base.drawBackgroundHandler(g);
            // With no borders set, only the base background is drawn.
            if (_borders is not border b) return;
            var c = CurrentStyle.borderColor ?? theme.borderColor;
            var r = bounds;
            if (b.regions is border_regions.left or border_regions.all) g.drawLine(r.topLeft, r.bottom_left, 1, c);
            if (b.regions is border_regions.right or border_regions.bottom_right or border_regions.all) g.drawLine(r.top_right, r.bottom_right, 1, c);
            if (b.regions is border_regions.bottom or border_regions.bottom_right or border_regions.all) g.drawLine(r.bottom_left, r.bottom_right, 1, c);
            if (b.regions is border_regions.all) g.drawLine(r.topLeft, r.top_right, 1, c);
        }

        public bool fitFontSize;

        /// <summary>The icon slots left and right of the caption, and the scrolling of the view the button sits in.</summary>
        public button_icon iconLeft => _iconLeft ??= new button_icon(invalidate);
        public button_icon iconRight => _iconRight ??= new button_icon(invalidate);
        private button_icon _iconLeft, _iconRight;
        public readonly button_scroller scroller = new button_scroller();

        protected override void drawForegroundHandler(IGraphics g) {
            if (_icon != null) {
                // The icon is drawn 1.5 times the label size. With no caption it is centred; with
                // one, it starts half its own width in from the left edge.
                var f = new Font(symbols.fa.font, Font.buttonLabel * 1.5);
                var size = g.string__size(_icon, f);
                var x = string.IsNullOrEmpty(_caption) ? bounds.mid.x - size.x / 2 : size.x / 2;
                g.drawText(_icon, f, new SolidBrush(_iconColor ?? foreground), new point(x, bounds.mid.y + size.y / 2));
            }
            foreach (var (slot, left) in new[] { (_iconLeft, true), (_iconRight, false) }) {
                // A slot is drawn only once it exists, is visible and has a glyph. The left one
                // sits 4 in from the left edge, the right one 4 in from the right edge.
                if (slot?.visible != true || slot.glyph == null) continue;
                var f = new Font(symbols.fa.font, Font.buttonLabel);
                var size = g.string__size(slot.glyph, f);
                g.drawText(slot.glyph, f, new SolidBrush(_iconColor ?? foreground), new point(left ? 4 : bounds.width - size.x - 4, bounds.mid.y + size.y / 2));
            }
            if (_caption != null) {
                double fontSize = Font.buttonLabel;
                // With fitFontSize the size drops in steps of 0.25 until the bold caption fits the
                // frame width, and never below 0.25; starting from 2, it takes at most 7 steps.
                while (fitFontSize && fontSize > 0.25 && g.string__size(_caption, new Font(Font.Default.name, fontSize, Font.Weight.Bold)).x > frame.width) {
                    fontSize -= 0.25;
                }

                Font f = new Font(Font.Default.name, fontSize, Font.Weight.Bold);
                var size = g.string__size(_caption, f);
                // The caption is always centred on the button, whatever icons are drawn.
                g.drawText(_caption, f, new SolidBrush(foreground), new point(bounds.mid.x - size.x / 2, bounds.mid.y + size.y / 2));
            }
        }

    }
}
