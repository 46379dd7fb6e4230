using System.Linq;
using jalrofen.app;
using jalrofen.core.config;
using jalrofen.core.primitives;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view;
using ixtaro.numerics;

namespace ixsavo.view.design.numpad {
    /// <summary>
    /// A pannable numeric ruler, for use with the Numpad.  The ruler is "turned on its side," so users see
    /// a vertical line over which they can just type numbers - they needn't know that the displayed number
    /// is the center of the ruler,
    /// </summary>
    partial class RulerScroller : APortableView<IPlainNativeView> {
        theme _theme;
        bool _compactLayout;
        bool _usePowerOf2;
        double screenYCenter = 0;  // the ruler's line will be centered at this y-coordinate in screen space
        double screenYShift = 0;  // a vertical displacement that we add to the ruler's line when drawing, in screen space

        int _incrementPow = 0;  // when _usePowerOf2 is true, _incrementPow determines the ruler's interval of incrementation
        Vector initialLocation;

        public theme theme { set => _theme = value; }
        public bool compactLayout { set => _compactLayout = value; }
        bool usePowersOf2 { set => _usePowerOf2 = value; }
        /// <summary>
        /// Only valid in powers-of-2 mode, so _usePowerOf2 must be set before this.
        /// </summary>
        int incrementPow { set {
                Assert.check(_usePowerOf2);
                _incrementPow = value;
            }
        }
        /// <summary>
        /// Base 10 uses 5 minor steps per major tick; base 2 uses 4.
        /// </summary>
        int rulerBase => _usePowerOf2 ? 2 : 10;
        int minorTickCount => _usePowerOf2 ? 4 : 5;  // number of "minor ticks" per "major tick" - hardcoded per powers of two vs. powers of 10
        decimal? MinScrollerValue {  set => _minScrollerValue = value; }
        decimal? MaxScrollerValue {  set => _maxScrollerValue = value; }
        /// <summary>
        /// E.g. at a scale factor of 2, major ticks are 20 apart and, in base 10, minor ticks 4
        /// apart.
        /// </summary>
        double majorTickScreenSpacing => 40d/ViewContentScaleFactor;
        double minorTickScreenSpacing => majorTickScreenSpacing / minorTickCount;

        /// <summary>
        /// The shift returns to 0 so the new value sits on the centre line. _incrementPow is left
        /// as it was.
        /// </summary>
        public void setValue(in decimal initialScrollerValue, in decimal? MinScrollerValue, in decimal? MaxScrollerValue, in bool usePowersOf2) {
            initialRulerValue = initialScrollerValue;  // needed so everything is repainted corresponding to the value the user had set last
            _minScrollerValue = MinScrollerValue;
            _maxScrollerValue = MaxScrollerValue;
            screenYShift = 0;
            _usePowerOf2 = usePowersOf2;
            setNeedsDisplay();
        }


        public override void wireEvents() {
        }

        public override void unwireEvents() {
        }

        public override void LayoutSubviews() {
            base.LayoutSubviews();
            // clampVerticalShift bounds the shift by this centre, so it must be set before any
            // drag.
            screenYCenter = _frame.height / 2;
        }

        public override void paint(IGraphics g) {
            #region local functions for painting

            bool LocationInFrame(in Vector location) {
                if (location.x < 0 || location.y < 0)
                    return false;
                if (location.x > _frame.width || location.y > _frame.height)
                    return false;
                return true;
            }
            // assumes value is already snapped to a tick location.
            void drawRulerLines(decimal value) {
                var col = _theme.normal.text.foreground ?? _theme.foreground;
                var minorTickWidth = (_theme.fonts.small.size * 0.5);
                var majorTickWidth = (_theme.fonts.small.size);

                void DisplayRulerText(Vector location, decimal value) {
                    // The text box is five font sizes wide and as tall as a sample string measured
                    // in the small font.
                    var size = new Vector(_theme.fonts.small.size * 5, g.string__size("-000000", _theme.fonts.small).y);
                    var frame = new rectangle(location - new Vector(size.x + _theme.normal.paddingRight * 1.5, size.y / 2), new Vector(size.x, size.y));
                    var textPlacer = new System.Text.StringBuilder();
                    // The invariant culture keeps '.' as the decimal mark whatever the user's
                    // locale.
                    textPlacer.Append(value.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    var dispString = textPlacer.ToString();

                    // if the text rect we're displaying exceeds the bounds of _frame,
                    // we don't want to display the text. just skip it.
                    if (frame.bottom < _frame.bottom && frame.top > _frame.top)
                        g.drawText(dispString, _theme.fonts.small, new SolidBrush(col), new point(frame.right - g.string__size(dispString, _theme.fonts.small).x, frame.bottom));
                }
                void DisplayMajorTick(in double base_along_x, in double y_along_screen) {
                    var centerPoint = new Vector(base_along_x, y_along_screen);
                    var start = centerPoint + new Vector(majorTickWidth, 0);
                    var end = (start) + Vector.Right * -majorTickWidth;
                    path major_tick_path = new path(new[] { ((point)start, (point)end) });
                    major_tick_path.Pen = new Pen(col, 1);
                    major_tick_path.draw(g);
                    // A tick's label is the centre value plus its whole number of major steps
                    // above the centre times base^pow. E.g. base 10, pow 0, one major spacing
                    // above the centre gives value + 1; base 2, pow -1 gives value + 0.5.
                    DisplayRulerText(centerPoint - new Vector(majorTickWidth * 2, 0), value + (decimal)System.Math.Round((screenYCenter + screenYShift - y_along_screen) / majorTickScreenSpacing) * (decimal)System.Math.Pow(rulerBase, _incrementPow));
                }
                void DisplayMinorTick(in double x_along_screen, in double y_along_screen) {
                    var centerPoint = new Vector(x_along_screen, y_along_screen);
                    var start = centerPoint + new Vector(minorTickWidth, 0);
                    var end = start + Vector.Right * -minorTickWidth;
                    path minor_tick_path = new path(new[] { ((point)start, (point)end) });
                    minor_tick_path.Pen = new Pen(col, 1);
                    minor_tick_path.draw(g);
                }

                // Starts at the lowest major tick that still lies inside the frame: centre + shift
                // + k * spacing. E.g. height 200, centre 100, shift 0, spacing 40 gives 100 + 2 *
                // 40 = 180.
                double yscreenPosition = screenYCenter + screenYShift + System.Math.Floor((_frame.height - screenYCenter - screenYShift) / majorTickScreenSpacing) * majorTickScreenSpacing;

                // Walks up one minor spacing per call, so the recursion is as deep as the number
                // of minor ticks between the start and the top edge or the upper bound.
                void recurseGoUp(in int iteration){
                    // stop once the tick's value passes the upper bound or the tick leaves the top of the frame
                    var curvalue = shiftValueByYPos(yscreenPosition);
                    var upperBound = _maxScrollerValue is decimal thisUpperMax ? thisUpperMax : decimal.MaxValue;
                    if(curvalue<=upperBound && yscreenPosition >= 0){
                        if( LocationInFrame(new Vector(_frame.width/2, yscreenPosition))) {
                            // The walk began on a major tick, so every minorTickCount-th step
                            // lands on a major one.
                            if( iteration % minorTickCount == 0) {
                                DisplayMajorTick(_frame.width/2, yscreenPosition);
                            }
                            else {
                                DisplayMinorTick(_frame.width/2, yscreenPosition);
                            }
                        }
                        yscreenPosition -= minorTickScreenSpacing;
                        recurseGoUp(iteration+1);
                    }
                }
                recurseGoUp(0);
            }
            #endregion

            // The background fills first; with no initial value nothing else is drawn.
            g.fill(bounds, _theme.normal.background ?? _theme.bg2);
            if (initialRulerValue is decimal initialValue)
                drawRulerLines(initialValue);
        }

        protected override void touchesBegan(jalrofen.view.touch_args args) {
            // The drag is bound only when a single touch begins, but initialLocation always moves
            // to the first touch.
            if (args.touches.Length == 1) {
                _dragId = touchFirst(args).id;
            }
            initialLocation = touchFirst(args).currentLocation;
        }

        protected override void touchesMoved(jalrofen.view.touch_args args) {
            if (!touches(args).Any((tap) => tap.id == _dragId))
                return;
            var matchingTaps = touches(args).Where((tap) => tap.id == _dragId);
            // The delta is measured from where the touch began, not from the last move. Once the
            // finger has drifted 50 sideways, the rest of that drag is ignored.
            Vector touchDelta = (matchingTaps.FirstOrDefault().currentLocation - initialLocation).absolute;
            // we don't want to vertically track horizontal touch motions. if x-movement is significant, it wasn't a vertica tap.
            if (touchDelta.x < 50) { 
                _dragId = matchingTaps.FirstOrDefault().id;

                updateVertical(matchingTaps.FirstOrDefault().previousLocation.y, matchingTaps.FirstOrDefault().currentLocation.y);

                setNeedsDisplay();
            }
        }

        /// <summary>
        /// Keeps the shift within ±screenYCenter, e.g. ±100 for a 200-high frame, so the centre
        /// line can travel only from the top edge to the bottom edge.
        /// </summary>
        void clampVerticalShift() {
            if (screenYShift < -screenYCenter)
                screenYShift = -screenYCenter;
            if (screenYShift > screenYCenter)
                screenYShift = screenYCenter;
        }
    }
}
