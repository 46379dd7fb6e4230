using System;
using jalrofen.vectors;
using jalrofen.view;

namespace ixsavo.view.design.numpad {
    /// <summary>The ruler's value and bounds, its drag, and taps on its edges.</summary>
    partial class RulerScroller {
        decimal? initialRulerValue;
        decimal? _minScrollerValue;
        decimal? _maxScrollerValue;
        int _dragId;
        Vector _lastLocation;
        bool _dragged;

        /// <summary>Called with the ruler when a tap (no drag) ends on its left or right third.</summary>
        public Action<IPortableView> leftEdgePressed, rightEdgePressed;

        /// <summary>The value the ruler reads at the screen height: the set value at the centre line, a major step every major tick.</summary>
        decimal shiftValueByYPos(double y) =>
            (initialRulerValue ?? 0) + (decimal)((screenYCenter + screenYShift - y) / majorTickScreenSpacing * Math.Pow(rulerBase, _incrementPow));

        /// <summary>The ruler follows a vertical drag from one height to the next.</summary>
        void updateVertical(double previousY, double currentY) {
            screenYShift += currentY - previousY;
            clampVerticalShift();
            _lastLocation = new Vector(_lastLocation.x, currentY);
            _dragged = true;
        }

        (int id, Vector currentLocation, Vector previousLocation) touchFirst(touch_args args) {
            _dragged = false;
            return (0, args.location, _lastLocation = args.location);
        }

        (int id, Vector currentLocation, Vector previousLocation)[] touches(touch_args args) => new[] { (0, args.location, _lastLocation) };

        protected override void touchesEnded(touch_args args) {
            if (_dragged) return;
            if (args.location.x < _frame.width / 3) leftEdgePressed?.Invoke(this);
            else if (args.location.x > _frame.width * 2 / 3) rightEdgePressed?.Invoke(this);
        }
    }
}
