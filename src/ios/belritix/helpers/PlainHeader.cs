/*
 * A header view with one label, laid out in a shrunken, centred frame and coloured from the
 * current theme.
 */
using Foundation;
using UIKit;
using CoreGraphics;
using jalrofen.drawing;
using jalrofen.config;

namespace jalrofen.view {
    internal class PlainHeader : PortableStrongReferenceView {
        public PortableLabelView TextLabel;

        public override void create() {
            base.create();

            // A label that has already been assigned is kept and created, not replaced.
            TextLabel = TextLabel ?? new PortableLabelView();
            TextLabel.create();
            obj.addSubview(TextLabel.obj);
        }

        public override void LayoutSubviews() {
            // The inset is 3% of the width on iPad and 1% elsewhere, so a 300-wide phone view is
            // inset by 3.
            double a = UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Pad ? 0.03 : 0.01;
            var f = frame.inset(da: a * obj.Frame.Width);
            // The height is limited to at least one bold line, with its own height as the upper
            // bound; centre and width stay the same.
            f = new rectangle { center = f.center, height = f.height.limit(min: Font.boldSingleLineHeight, max: f.height), width = f.width };

            color RRect;
            {
                color mainColor = Theme.current.inverse();
                // The text colour is the theme inverse's contrasting opaque colour blended with
                // that inverse, then blended with the theme's warn colour.
                RRect = mainColor.contrastingOpaqueColor().blend(mainColor).blend(Theme.current.warn);
            }

            TextLabel.layerFrame = f.xywh;
            TextLabel.layerStyle = new stylesheet(Font.boldMenuItem, RRect, backgroundColor: null);
            TextLabel.layerText = "";
            base.LayoutSubviews();
        }
    }
}
