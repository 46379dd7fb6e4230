/*
 * A list cell view that forwards text, colour and font settings to its native cell on the main
 * thread, asking for a new layout with each one. It also turns the native touch callbacks into
 * portable touch events. A touch shows hover while it is down; when it ends, hover clears and
 * pressAction runs, while a cancelled touch only clears hover.
 */
using UIKit;
using jalrofen.drawing;
using jalrofen.vectors;

namespace jalrofen.view {
    internal class PortableCellView : PortableStrongReferenceView<INativeCellView> {
        /// <summary>
        /// Each setter does its work through invokeOnMainThread: it requests a layout, then writes
        /// the value to the native cell. The same pattern holds for every setter below.
        /// </summary>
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

        /// <summary>Called with the cell when a touch that began on it ends on it.</summary>
        public System.Action<PortableCellView> pressAction;

        /// <summary>
        /// Selection and hover can only change through the virtual setters, which also repaint the
        /// cell.
        /// </summary>
        public bool Selected { get; private set; }
        public bool Hover { get; private set; }
        public virtual void setSelected(bool value) { Selected = value; invalidate(); }
        public virtual void setHover(bool value) { Hover = value; invalidate(); }

        /// <summary>The list reuses the cell for another row: the cell lets go of the row it showed.</summary>
        public virtual void recycle() { }
        public void HideFromDisplay() => hidden = true;

        protected override void touchesBegan(touch_args args) => setHover(true);
        protected override void touchesCancelled(touch_args args) => setHover(false);
        protected override void touchesEnded(touch_args args) {
            // Hover is cleared before pressAction runs, so the handler sees the cell unhovered.
            setHover(false);
            pressAction?.Invoke(this);
        }

        /// <summary>A text, colour or font of the cell changed: it is laid out again.</summary>
        void toggleNeedsLayout<T>(IPortableView sender, returnRef<T> previous) => setNeedsLayout();

        /// <summary>
        /// A theme change only repaints the cell; it does not lay it out again.
        /// </summary>
        public void themeDidChange() => invalidate();

        /// <summary>The native cell has sized its labels: the portable cell lays itself out around them.</summary>
        public void preferredSizesHaveBeenUpdated_() => relayout();

        /// <summary>
        /// Only the ended callback carries a velocity. The others pass an empty optional, which
        /// becomes a zero vector, and only moved passes isMouse.
        /// </summary>
        public void onTouchBegan(PPoint location) => touch(touch_phase.began, location, new optional<PPoint>());
        public void onTouchMoved(PPoint location, bool isMouse) => touch(touch_phase.moved, location, new optional<PPoint>(), isMouse);
        public void onTouchEnded(PPoint location, optional<PPoint> velocity, int tapCount) => touch(touch_phase.ended, location, velocity);
        public void onTouchCancelled(PPoint location) => touch(touch_phase.cancelled, location, new optional<PPoint>());

        /// <summary>
        /// Converts the native point and velocity to vectors and hands the touch to the view's
        /// touched method through IPortableView.
        /// </summary>
        void touch(touch_phase phase, PPoint location, optional<PPoint> velocity, bool isMouse = false) =>
            ((IPortableView)this).touched(phase, new touch_args {
                location = new Vector(location.x, location.y),
                velocity = velocity.hasValue ? new Vector(velocity.value.x, velocity.value.y) : Vector.zero,
                isMouse = isMouse,
            });
    }
}
