/*
 * Shared base for numeric labels drawn on the beam: it keeps the label's value with units, formats
 * it as text, draws it into a box and runs a blinking cursor while the label is edited. Subclasses
 * supply invalidate, readFromModel and writeToModel, and the blinking code calls invalidate to
 * redraw. startBlinking marks the label hooked and starts a timer whose ticks hop to the main
 * thread to toggle the cursor. onStopEditing stops the timer, resets the cursor and label state,
 * and then notifies the onStoppedEditing callback. The anchor and marker model read the
 * interaction controller only when the subclass implements IBeamObjectLabelController.
 */
using jalrofen.app;
using jalrofen.drawing;
using ixtaro.numerics;
using ixsavo.model.design;
using ixsavo.model.solver;
using ixsavo.view.numpad;
using ixsavo.view.shared;
using System;
using System.Runtime;
using System.Threading;

namespace ixsavo.view.beam {
    abstract class BindableLabelController : IBindableLabelController {
        readonly Label _label = new Label();
        /// <summary>
        /// Created by startBlinking, then disposed and set to null by onStopEditing; null whenever
        /// no editing is under way.
        /// </summary>
        System.Threading.Timer cursorTimer;
        /// <summary>
        /// True from startBlinking until onStopEditing, and timer ticks check it so a tick that
        /// fires after editing stops does nothing.
        /// </summary>
        bool _isHooked;
        value_with_units _markerValue;
        bool _enableFlipSignButton, _displayNegativeSign;
        System.Action _onStoppedEditing;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract void invalidate();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract void writeToModel(double? nullableValue, double nonNullableValue, unit_info units);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract NumpadState readFromModel();
        /// <summary>The screen point the label belongs to: its load's point on the beam.</summary>
        public virtual jalrofen.vectors.Vector anchor =>
            this is IBeamObjectLabelController o && o.viewModelController is ixsavo.view.beam.controller.AbstractLoadOrSupportInteractionController c && c.loadView != null
                ? c.loadView.currentState.location : default;

        /// <summary>The label's text: its value in its units (empty while it has none).</summary>
        public virtual string text => _markerValue.units.nameId == null ? "" : System.Math.Round(_markerValue.value, 3).ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + _markerValue.units.name();

        /// <summary>Where the label's box was last put, and its size.</summary>
        public jalrofen.vectors.Vector location, size;

        /// <summary>Writes the label's text in the box (and keeps the box), over the highlight colour when one is given.</summary>
        public void renderIn(IGraphics g, beamer.common.render.label_settings settings, jalrofen.vectors.Vector location, jalrofen.vectors.Vector size, color highlight = default, bool optimizePen = false, System.Action drawPen = null) {
            // The box is stored before drawing, so location and size always reflect the most
            // recent call.
            this.location = location;
            this.size = size;
            // Drawing order is the caller's pen first, then the highlight fill, then the text.
            drawPen?.Invoke();
            // Only a highlight with positive alpha is filled.
            if (highlight.a > 0) g.fill(new rectangle(location, size), highlight);
            var font = settings.Font ?? Font.Default;
            // optimizePen rounds x to a whole value, for example 12.6 to 13, and leaves y as it
            // is.
            var x = optimizePen ? System.Math.Round(location.x) : location.x;
            // The text baseline sits at the bottom edge of the box, location.y + size.y.
            g.drawString(text, font.size, new point(x, location.y + size.y), settings.Foreground);
        }

        /// <summary>
        /// The beam length value is 0 unless this is a beam object label with a view model
        /// controller, and the index is 0 when the label has no model.
        /// </summary>
        public marker_model model => new marker_model(_markerValue,
            this is IBeamObjectLabelController o && o.viewModelController != null ? o.viewModelController.beamLength.value : 0) { index = _label.model?.index ?? 0 };
        public Label label => Label;
        /// <summary>
        /// Scales the marker's fraction of total length by span: a fraction of 0.25 with a span of
        /// 8 gives 2.
        /// </summary>
        public double LocationInWorldX(double span) => model.FractionOfTotalLength * span;
        public string nextModelUnitsFormattedAsLabel => _markerValue.units.nameId == null ? "" : _markerValue.units.name();

        public Label Label { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => _label; }

        public bool isHooked { get => _isHooked; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private set => _isHooked = value; }

        public value_with_units MarkerValue { get => _markerValue; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _markerValue = value; }
        public virtual bool enableFlipSignButton { get => _enableFlipSignButton; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _enableFlipSignButton = value; }
        public virtual bool displayNegativeSign { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _displayNegativeSign = value; }
        public System.Action onStoppedEditing { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set => _onStoppedEditing = value; }

        /// <summary>The label is being edited: its cursor blinks until editing stops.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void startBlinking() {
            isHooked = true;
            // Disposes any timer left from an earlier call, so calling startBlinking twice still
            // leaves only one timer running.
            cursorTimer?.Dispose();
            // The first tick comes after 500 ms and then every 500 ms after that.
            cursorTimer = new System.Threading.Timer(onCursorTimerTick, null, 500, 500);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void onStopEditing() {
            cursorTimer?.Dispose();
            cursorTimer = null;
            isHooked = false;
            _label.clearHookedState();
            _label.cursorDisplayState = false;
            // The callback runs before invalidate, so the redraw reflects anything the callback
            // changes.
            _onStoppedEditing?.Invoke();
            invalidate();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void onCursorTimerTick(object state) {
            // Timer callbacks run on a thread-pool thread, so the toggle and redraw are posted to
            // the main thread.
            jalrofen.app.Platform.Current.UIFramework.runOnMainThread(() => {
                // A tick posted before onStopEditing finds isHooked false and changes nothing.
                if (!isHooked) return;
                _label.cursorDisplayState = !_label.cursorDisplayState;
                invalidate();
            });
        }
    }
}
