using UIKit;
using jalrofen.drawing;

namespace jalrofen.view {
    internal class PortableCellView : PortableStrongReferenceView<INativeCellView> {
        public string Text { set { invokeOnMainThread(() => { toggleNeedsLayout(null, new returnRef<string>()); obj.Text = value; }); } }
        public string DetailText { set { invokeOnMainThread(() => { toggleNeedsLayout(null, new returnRef<string>()); obj.DetailText = value; }); } }
        public color TextColor { set { invokeOnMainThread(() => { toggleNeedsLayout(null, new returnRef<color>()); obj.TextColor = value; }); } }
        public color DetailTextColor { set { invokeOnMainThread(() => { toggleNeedsLayout(null, new returnRef<color>()); obj.DetailTextColor = value; }); } }
        public Font Font { set { invokeOnMainThread(() => { toggleNeedsLayout(null, new returnRef<Font>()); obj.Font = value; }); } }
        public Font DetailFont { set { invokeOnMainThread(() => { toggleNeedsLayout(null, new returnRef<Font>()); obj.DetailFont = value; }); } }
        public bool AdjustsFontSizeToFitWidth { set { invokeOnMainThread(() => { toggleNeedsLayout(null, new returnRef<bool>()); obj.AdjustsFontSizeToFitWidth = value; }); } }

        public override void create() {
            base.create();
        }
    }
}
