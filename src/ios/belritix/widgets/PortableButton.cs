/*
 * A drawn button view. It paints its fill, a styled background and centred text, choosing
 * NormalStyle or HighlightedStyle by whether a touch is down. When a touch ends inside it, it
 * fires onClick and the clicked event. style builds both stylesheets from a theme: it sizes
 * corners from the base style and a sample text, and tints text, fill, border and shadow by
 * selection, accent and backdrop. After a tap, onDoneAsyncAction clears the highlight at once or
 * keeps it for a while, timed by a stopwatch restarted at the tap. setHover schedules a similar
 * half-second check.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

using Foundation;
using UIKit;
using CoreGraphics;

using jalrofen;
using jalrofen.drawing;
using jalrofen.config;
using jalrofen.iosdev;
using jalrofen.core.config;
using jalrofen.app;

using NotNullReferenceException = System.NullReferenceException;

namespace jalrofen.view {
    /// <summary>
    /// A native button for iOS.
    /// </summary>
    internal class PortableButton : APortableView {
        public stylesheet NormalStyle;
        public stylesheet HighlightedStyle;

        /// <summary>
        /// The pressed look is used only while a touch is down and the button is enabled; a
        /// disabled button always draws NormalStyle.
        /// </summary>
        protected stylesheet CurrentStyle {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (isMouseDown && !disabled) ? HighlightedStyle : NormalStyle;
            }
        }

        /// <summary>
        /// Set when a touch begins and cleared by unhighlight.
        /// </summary>
        protected bool isMouseDown;
        public bool disabled;
        public bool showInstant;
        private bool mouseOver;
        /// <summary>Runs from the start of the latest action the button fired.</summary>
        protected readonly Stopwatch recentAsyncAction = new Stopwatch();

        /// <summary>
        /// When the button is disabled and this is set, it replaces the style's fill for the
        /// rounded body.
        /// </summary>
        public color? DisabledBackground;

        /// <summary>Called with the button when a touch that began on it ends inside it.</summary>
        public Action<IPortableView> onClick;
        public Action<IPortableView> onUIViewClicked { set => onClick = value; }
        public Action<IPortableView> onClicked { get => onClick; set => onClick = value; }
        /// <summary>Called with the button when it stops being the view in front (another is touched).</summary>
        public Action<IPortableView> onUIViewResignFrontEvent;

        /// <summary>How wide the button is in a row of cards (a template card's width unless given).</summary>
        public double widthPercent = 48;

        private color? _shadowColor;
        private color? shadowColor { set => _shadowColor = value; }
        /// <summary>The colour of the shadow around the button.</summary>
        public color shadow { set => shadowColor = value; }

        private bool _delayUnhighlight;
        public bool delayUnhighlight { set => _delayUnhighlight = value; }
        /// <summary>
        /// The last hover state from setHover, read by the delayed checks when they fire.
        /// </summary>
        private volatile bool instantHoverValue;

        private Func<bool> _allowHoverHighlight;
        public Func<bool> allowHoverHighlight { set => _allowHoverHighlight = value; }

        /// <summary>
        /// Ignored when the button is disabled or when allowHoverHighlight returns false; with no
        /// predicate set, hover is allowed. A timer may be scheduled through toggle on
        /// pendingDelayedUnhighlight. Half a second later, if the button is still shown and not
        /// pressed, it repaints while hover is on, or unhighlights and clears the flag once hover
        /// is off.
        /// </summary>
        public virtual void setHover(bool value) {
            if (disabled) return;
            if (!_allowHoverHighlight?.Invoke() ?? false) return;
            instantHoverValue = mouseOver = value;

            if (true.toggle(ref pendingDelayedUnhighlight)) setTimeout(0.5, () => {
                // The delayed check does nothing if the button has left its superview, is hidden
                // or has lost its native view.
                var vp = superview != null;
                vp = vp && !hidden;
                vp = vp && nativeView != null;
                if (vp) {
                    if (!isMouseDown) {
                        if (instantHoverValue) {
                            markDirty();
                        } else {
                            unhighlight();
                            pendingDelayedUnhighlight = false;
                        }
                    }
                }
            });
        }

        private bool pendingDelayedUnhighlight;

        /// <summary>
        /// Also forgets the last rendered style and repaints, so the normal look shows.
        /// </summary>
        private void unhighlight() {
            isMouseDown = false;
            lastRenderedStyle = null;
            markDirty();
        }

        /// <summary>
        /// Called right after the click handlers run. With showInstant set, or without
        /// delayUnhighlight, the highlight is cleared at once.
        /// </summary>
        protected virtual void onDoneAsyncAction() {
            if (showInstant || !_delayUnhighlight) {
                unhighlight();
            } else {
                double maxRecentDelay = 0.5;
                // The thread is captured so that a timer firing on another thread only copies the
                // hover value and leaves the highlight alone.
                var tpl = System.Threading.Thread.CurrentThread.ManagedThreadId;
                // The highlight is cleared at once only if the stopwatch is stopped and half a
                // second has passed. touchesEnded restarts the stopwatch, so after a tap the
                // delayed path is taken.
                if (!recentAsyncAction.IsRunning && recentAsyncAction.Elapsed.TotalSeconds >= maxRecentDelay) {
                    unhighlight();
                } else {
                    Action<double> x = null;
                    // Each round waits half the given number of seconds. If the tap is still under
                    // 0.5 s old, it waits again with 2, which means 1 s; otherwise it
                    // unhighlights. For example, 0.1 s elapsed gives a 0.2 s wait, then a 1 s
                    // wait, so the highlight clears about 1.3 s after the tap.
                    x = (remaining) => {
                        setTimeout(0.5 * remaining, () => {
                            var vp = superview != null;
                            vp = vp && !hidden;
                            vp = vp && nativeView != null;
                            vp = vp && tpl == System.Threading.Thread.CurrentThread.ManagedThreadId;
                            vp = vp && !showInstant;
                            if (vp) {
                                if (maxRecentDelay > recentAsyncAction.Elapsed.TotalSeconds) {
                                    instantHoverValue = mouseOver;
                                    x(2);
                                } else {
                                    unhighlight();
                                }
                            } else {
                                // The button is gone, the thread differs or showInstant was turned
                                // on, so only the hover value is copied and the chain stops
                                // without unhighlighting.
                                instantHoverValue = mouseOver;
                            }
                        });
                    };
                    x(0.5 - recentAsyncAction.Elapsed.TotalSeconds);
                }
            }
        }

        /// <summary>
        /// The whole bounds are filled with the view background first; the styled background and
        /// then the foreground are drawn on top.
        /// </summary>
        public override void paint(IGraphics g0) {
            var g = g0;

            g.fillColor = this.Background;

            var position = this.bounds;
            g.fillRect(position);

            drawBackgroundHandler(g);
            drawForegroundHandler(g);
        }

        /// <summary>
        /// With a non-zero outset, a rectangle grown by the outset is filled in the style or view
        /// colour, with a shadow when a shadow colour is set. The rounded body comes next, in
        /// DisabledBackground when the button is disabled and that is set.
        /// </summary>
        protected virtual void drawBackgroundHandler(IGraphics g) {
            g.fillColor = CurrentStyle.backgroundColor ?? Background;

            if (CurrentStyle.outset is double outset && outset != 0) {
                g.fillRect(bounds.outset(outset));
                if (this._shadowColor != null) g.shadow(blurRadius: 0, outset, color: this._shadowColor.Value);
            }

            g.fill_round_rectangle(bounds, CurrentStyle.cornerRadius ?? 0, disabled && DisabledBackground != null ? DisabledBackground.Value : CurrentStyle.backgroundColor ?? Background);
        }

        /// <summary>
        /// Nothing is drawn for null or empty text. The colour comes from textColor, then the
        /// current style, then the theme.
        /// </summary>
        protected virtual void drawForegroundHandler(IGraphics g) {
            if (string.IsNullOrEmpty(text)) return;
            var size = g.string__size(text, font);
            g.drawText(text, font, new SolidBrush(textColor ?? CurrentStyle.color ?? theme.foreground), new point(bounds.mid.x - size.x / 2, bounds.mid.y + size.y / 2));
        }

        string _text;
        /// <summary>The text drawn centred on the button, in its font and text colour.</summary>
        public virtual string text { get => _text; set { _text = value; markDirty(); } }
        public string title { get => text; set => text = value; }
        public Font font { get; set; } = Font.Default;
        public color? textColor { get; set; }

        private stylesheet? lastRenderedStyle;

        public void invalidateIfStyleChanged() {
            // Runs on the main thread and repaints only when CurrentStyle does not equal
            // lastRenderedStyle.
            Platform.Current.UIFramework.runOnMainThread(() => {
                if (!Equals(this.CurrentStyle, lastRenderedStyle)) {
                    markDirty();
                }
            });
        }

        /// <summary>The fill, highlighted fill and outline of the button: its styles' values, the view's background where they give none.</summary>
        public color color { get => NormalStyle.backgroundColor ?? Background; set { NormalStyle.backgroundColor = value; markDirty(); } }
        /// <summary>
        /// The pressed fill falls back to the normal fill, and from there to the view background.
        /// </summary>
        public color focusColor { get => HighlightedStyle.backgroundColor ?? color; set { HighlightedStyle.backgroundColor = value; markDirty(); } }
        public color borderColor { get => NormalStyle.borderColor ?? color.clear; set { NormalStyle.borderColor = value; markDirty(); } }
        public double borderWidth { get => NormalStyle.borderWidth ?? 0; set { NormalStyle.borderWidth = value; markDirty(); } }
        /// <summary>Whether the button shows itself pressed.</summary>
        protected bool hover => isMouseDown && !disabled;

        public void setEnabled(bool enabled) {
            disabled = !enabled;
            markDirty();
        }

        /// <summary>
        /// A disabled button ignores the touch, so isMouseDown stays false and touchesEnded returns
        /// early.
        /// </summary>
        protected override void touchesBegan(touch_args args) {
            if (disabled) return;
            isMouseDown = true;
            markDirty();
        }

        protected override void touchesEnded(touch_args args) {
            // Only touches that began here are handled. A touch that ends outside the bounds
            // clears the highlight without a click.
            if (!isMouseDown) return;
            if (!bounds.contains(args.location)) {
                unhighlight();
                return;
            }
            // The stopwatch restarts before the handlers, so onDoneAsyncAction measures time from
            // this tap.
            recentAsyncAction.Restart();
            touchesUpInside();
            onDoneAsyncAction();
        }

        /// <summary>
        /// A cancelled touch clears the highlight without a click.
        /// </summary>
        protected override void touchesCancelled(touch_args args) => unhighlight();

        /// <summary>A touch that began on the button ended inside it: the button fires its action.</summary>
        protected virtual void touchesUpInside() {
            // onClick runs before the clicked event is emitted.
            onClick?.Invoke(this);
            emit(events.clicked);
        }

        /// <summary>The button styles itself over the background its owner gave it.</summary>
        public override void style() => style(theme, stylesheet.Default, prerenderBackground: Background);

        public void style(theme theme, stylesheet? _baseStyle = null, color? prerenderBackground = null, bool isSelected = false, bool isGrayedOut = false, bool useAccent = false, bool isClickable = true, sub_theme? normalStyle = null, sub_theme? highlightedStyle = null, bool isIcon = false) {
            // Defaults: a selected button gets the theme's selected colour as its normal
            // background and reuses that when pressed. Other buttons get no normal override, and a
            // pressed look with the selected colour as border and background.
            normalStyle = normalStyle ?? (isSelected ? new sub_theme(background: theme.selected) : default(sub_theme?));
            highlightedStyle = highlightedStyle ?? (isSelected ? normalStyle : new sub_theme(border: theme.selected, background: theme.selected));

            // The current theme is captured on entry. Unless a prerender background is given,
            // assertTheme throws if the app's theme changes name while the styles are being built.
            theme current = theme.current;
            void assertTheme() {
                if (prerenderBackground == null && current.name != theme.current.name) throw new Exception("Theme changed");
            }

            (double Width, double Height) buttonSize;
            {
                // The base size is the style's single-line height, else 11% of the screen width on
                // phones and 69 elsewhere. Icons on iPad get 75% of that.
                var hyx = Styles.styleSingleLineHeight(_baseStyle) ?? (UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Phone ? Metrics.screenWidth * 0.11 : 69);
                if (isIcon && UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Pad) hyx = hyx * 0.75;
                buttonSize = (hyx, hyx);
            }

            {
                string textForMeasurement = "Mg"; //weighted for capital letters, and for descenders

                var f = Styles.fontManual(_baseStyle);
                // The sample "Mg" is measured in the style's font. A sample wider than the button
                // widens the button to the sample's width. A line height within 4 of the button
                // height keeps the width. Otherwise the height is set to the width: a 44 base with
                // a 30 by 20 sample stays 44 by 44, while a 50-wide sample gives 50 by 44.
                var s = Font.measureStringToSize(textForMeasurement, f);
                double height = s.height;
                double width = s.width;

                var lineHeight = Math.Min(buttonSize.Height, height);

                var eh = Math.Max(buttonSize.Width, width);
                if (buttonSize.Width < width) buttonSize.Width = eh;
                else if (Math.Abs(lineHeight - buttonSize.Height) < 4) buttonSize.Width = eh;
                else buttonSize.Height = (eh = buttonSize.Width);

                // Selected buttons shrink by 10% when not on iPad.
                if (isSelected && !UIDevice.CurrentDevice.UserInterfaceIdiom.HasFlag(UIUserInterfaceIdiom.Pad)) {
                    buttonSize.Width *= 0.9;
                    buttonSize.Height *= 0.9;
                }
            }

            assertTheme();
            if (_baseStyle == null) {
                // _baseStyle is required; the alias makes this a NullReferenceException.
                throw new NotNullReferenceException("default style must be provided");
            }

            // A copy of the base style, since stylesheet is a struct. Its fill and outset are
            // adjusted below and feed the colours.
            var shadow = _baseStyle.Value;
            // Icons off iPad get the theme background as fill and, unless the style sets one, an
            // outset of half the gap between 30% of the screen width and the button width. For
            // example, a 375 screen gives an icon size of 112.5; with a 44 button the outset is
            // 34.25.
            if (isIcon && !UIDevice.CurrentDevice.UserInterfaceIdiom.HasFlag(UIUserInterfaceIdiom.Pad)) {
                var fracIconSize = UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Pad ? 0.20 : 0.30;
                var iconSize = Metrics.screenWidth * fracIconSize;
                shadow.backgroundColor = theme.background;
                shadow.outset = shadow.outset ?? ((iconSize - buttonSize.Width) / 2);
            }

            // The backdrop is the prerender colour, then the theme background, then the view's own
            // background.
            var _Background = prerenderBackground ?? theme.background ?? Background;
            assertTheme();

            color normalText, normalBackground;
            color highlightedText, highlightedBackground;
            color normalBorder, highlightedBorder;
            color normalShadow, highlightedShadow;

            {
                var cnt = Styles.styleForeground(theme, fallback: Styles.fallbackForeground.main);
                normalText = cnt;
                // The normal text colour is limited to lie between the backdrop's contrasting
                // colour at .4 and that colour in full.
                normalText = normalText.limit(min: _Background.contrastingOpaqueColor().at(.4), max: _Background.contrastingOpaqueColor());

                if (prerenderBackground == null) {
                    highlightedText = cnt.limit(min: Background.contrastingOpaqueColor().at(.4), max: _Background.contrastingOpaqueColor());
                } else {
                    var abu = Styles.styleSecondaryForeground(theme, fallback: Styles.fallbackForeground.main);
                    highlightedText = abu.contrastingOpaqueColor();
                }

                highlightedText = normalText.setSaturation(.8, anchor: .9).setLightness(.9, anchor: .9);
            }

            {
                // A selected button takes the base fill or the selected colour, limited to lie
                // between selected blended with the backdrop by clickBlend and by 1 − clickBlend,
                // then blended with the error colour. Any other button takes the base fill or the
                // backdrop.
                if (isSelected) {
                    normalBackground = shadow.backgroundColor ?? theme.selected;
                    normalBackground = normalBackground.limit(min: theme.selected.blend(prerenderBackground ?? theme.background ?? Background, recommended.uiElement.clickBlend), max: theme.selected.blend(prerenderBackground ?? theme.background ?? Background, 1 - recommended.uiElement.clickBlend)).blend(theme.error);
                } else {
                    assertTheme();
                    normalBackground = shadow.backgroundColor ?? _Background;
                }
            }

            {
                // The pressed fill is the selected colour when selected. With no prerender
                // background, it is the view background pushed toward selected by twice
                // clickBlend, relit, and mixed with the normal fill by its own lightness. A
                // prerender background without a base fill is blended toward selected. Anything
                // else gets selected tinted 10% toward error.
                if (isSelected) {
                    highlightedBackground = theme.selected;
                } else if (prerenderBackground == null) {
                    assertTheme();
                    var ocb = Background.blend(theme.selected, 2 * recommended.uiElement.clickBlend);
                    highlightedBackground = ocb.setLightness(.8, anchor: .6);
                    highlightedBackground = highlightedBackground.mix(normalBackground, ocb.lightness);
                } else if (shadow.backgroundColor == null) {
                    highlightedBackground = prerenderBackground.Value.blend(theme.selected, recommended.uiElement.clickBlend);
                } else {
                    highlightedBackground = theme.selected.blend(theme.error, 0.1);
                }

                // Whichever case applied, the pressed fill ends half mixed with the normal fill.
                highlightedBackground = highlightedBackground.mix(normalBackground, 0.5);
            }

            if (useAccent) {
                assertTheme();
                // x is 0 unless grayed out, in which case it is screen width / 90 capped at 0.5;
                // any screen 45 or more wide gives 0.5. The text becomes the fill's contrasting
                // colour leaning to the accent, and the fill is limited between text-to-fill
                // blends at x and 1 − x.
                var x = isGrayedOut ? Math.Min(Metrics.screenWidth / 90.0, 0.5) : 0;
                normalText = normalBackground.contrastingOpaqueColor().blend(theme.accent, 1 - recommended.uiElement.clickBlend);
                normalBackground = normalBackground.limit(min: normalText.blend(normalBackground, x), max: normalText.blend(normalBackground, 1 - x));

                highlightedText = highlightedBackground.contrastingOpaqueColor().blend(theme.accent, 1 - recommended.uiElement.clickBlend);
                highlightedBackground = highlightedBackground.limit(min: highlightedText.blend(highlightedBackground, x), max: highlightedText.blend(highlightedBackground, 1 - x));
            }

            {
                // The borders cross over: the normal border comes from the pressed fill, and the
                // pressed border from the normal fill.
                normalBorder = highlightedBackground.setSaturation(.75, anchor: .5);
                highlightedBorder = normalBackground.setSaturation(.75, anchor: .5);

                normalShadow = normalText.toShadowColor();
                highlightedShadow = highlightedBackground.toClearColor();
            }

            double rCornerRadius;
            {
                // The corner radius is 6 on phones and 8 elsewhere, capped at 20% of each side, so
                // a 44 by 25 button gets 5.
                double RR = 0;
                if (UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Phone) {
                    RR = 6;
                } else {
                    RR = 8;
                }

                RR = Math.Min(RR, buttonSize.Height * .2);
                RR = Math.Min(RR, buttonSize.Width * .2);
                rCornerRadius = RR;
            }

            double rMouseDownFactor;
            double rMouseDownAlpha;
            double rInstantaneousBoost;

            // The outset factor and alpha are 0, so both styles get zero outset and border width;
            // the shadow radius is 16.
            rMouseDownFactor = 0;
            rMouseDownAlpha = 0;
            rInstantaneousBoost = 16;

            // Only the normal style carries baseStyle.
            NormalStyle = new stylesheet(normalText,
                borderColor: normalBorder,
                backgroundColor: normalBackground,
                outset: rMouseDownFactor * buttonSize.Width, shadowRadius: rInstantaneousBoost, shadowColor: normalShadow, shadowOffset: null,
                cornerRadius: rCornerRadius,
                borderWidth: rMouseDownFactor * Metrics.screenWidth / 500,
                alpha: rMouseDownAlpha,
                animationDuration: 0.2,
                baseStyle: _baseStyle.Value
            );

            HighlightedStyle = new stylesheet(highlightedText,
                borderColor: highlightedBorder,
                backgroundColor: highlightedBackground,
                outset: rMouseDownFactor * buttonSize.Width, shadowRadius: rInstantaneousBoost, shadowColor: highlightedShadow, shadowOffset: null,
                cornerRadius: rCornerRadius,
                borderWidth: rMouseDownFactor * Metrics.screenWidth / 500,
                alpha: rMouseDownAlpha,
                animationDuration: 0.2
            );

            // The button's shadow colour is set to the pressed fill.
            shadowColor = highlightedBackground;

            return;
        }
    }
}
