using System;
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

using NotNullReferenceException = System.NullReferenceException;

namespace jalrofen.view {
    /// <summary>
    /// A native button for iOS.
    /// </summary>
    internal class PortableButton : APortableView {
        public stylesheet NormalStyle;
        public stylesheet HighlightedStyle;

        protected stylesheet CurrentStyle {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (isMouseDown && !disabled) ? HighlightedStyle : NormalStyle;
            }
        }

        private color? _shadowColor;
        private color? shadowColor { set => _shadowColor = value; }

        private bool _delayUnhighlight;
        public bool delayUnhighlight { set => _delayUnhighlight = value; }
        private volatile bool instantHoverValue;

        private Func<bool> _allowHoverHighlight;
        public Func<bool> allowHoverHighlight { set => _allowHoverHighlight = value; }

        public override void setHover(bool value) {
            if (disabled) return;
            if (!_allowHoverHighlight?.Invoke() ?? false) return;
            instantHoverValue = value;

            if (true.toggle(ref pendingDelayedUnhighlight)) Base._main.addTimerAction(500, isPeriodic: false, (_this) => {
                var vp = ReferenceEquals(_superview, Base.currentWindow);
                vp = vp && ReferenceEquals(Base.currentWindow.modalView, _superview.theContainingViewController);
                vp = vp && _superview.theViewController.active;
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

        private void unhighlight() {
            lastRenderedStyle = null;
            markDirty();
        }

        protected override void onDoneAsyncAction() {
            base.onDoneAsyncAction();
            if (showInstant || !_delayUnhighlight) {
                unhighlight();
            } else {
                double maxRecentDelay = 0.5;
                var tpl = System.Threading.Thread.CurrentThread.ManagedThreadId;
                if (!recentAsyncAction.IsRunning && recentAsyncAction.Elapsed.TotalSeconds >= maxRecentDelay) {
                    unhighlight();
                } else {
                    Action<double> x = null;
                    x = (remaining) => {
                        Base._main.addTimerAction(500 * remaining, isPeriodic: false, (d) => {
                            var vp = ReferenceEquals(_superview, Base.currentWindow);
                            vp = vp && ReferenceEquals(Base.currentWindow.modalView, _superview.theContainingViewController);
                            vp = vp && _superview.theViewController.active;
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
                                instantHoverValue = mouseOver;
                            }
                        });
                    };
                    x(0.5 - recentAsyncAction.Elapsed.TotalSeconds);
                }
            }
        }

        public override void paint(IGraphics g0) {
            var g = g0.with(delegate {
                return context.manual(this.frame, merged: true);
            });

            g.fillColor = this.Background;

            var position = this.frame;
            g.fillRect(position);

            drawBackgroundHandler(g);
            drawForegroundHandler(g);
        }

        protected virtual void drawBackgroundHandler(IGraphics g) {
            g.fillColor = CurrentStyle.backgroundColor ?? Background;

            if (CurrentStyle.outset != 0) {
                g.fillRect(frame.outset(this.CurrentStyle.outset));
                if (this._shadowColor != null) g.shadow(blurRadius: 0, CurrentStyle.outset, color: this._shadowColor.Value);
            }

            using (var c = g.context.then(_ => _.roundedCornersFromFrame(frame))) {
                g.fillRect(c.none);
            }
        }

        protected virtual void drawForegroundHandler(IGraphics g) {
        }

        private stylesheet? lastRenderedStyle;

        public void invalidateIfStyleChanged() {
            Base._main.performOnMainThread(() => {
                if (this.CurrentStyle != lastRenderedStyle) {
                    markDirty();
                }
            });
        }

        public void style(theme theme, stylesheet? _baseStyle = null, color? prerenderBackground = null, bool isSelected = false, bool isGrayedOut = false, bool useAccent = false, bool isClickable = true, sub_theme? normalStyle = null, sub_theme? highlightedStyle = null, bool isIcon = false) {
            normalStyle = normalStyle ?? (isSelected ? new sub_theme(background: theme.selected) : default(sub_theme?));
            highlightedStyle = highlightedStyle ?? (isSelected ? normalStyle : new sub_theme(border: theme.selected, background: theme.selected));

            theme current = Base.currentTheme;
            void assertTheme() {
                if (prerenderBackground == null && current != Base.currentTheme) throw new Exception("Theme changed");
            }

            CGSize buttonSize;
            {
                var hyx = Styles.styleSingleLineHeight(_baseStyle) ?? (UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Phone ? Metrics.screenWidth * 0.11 : 69);
                if (isIcon && UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Pad) hyx = hyx * 0.75;
                buttonSize = new CGSize { Width = hyx, Height = hyx };
            }

            {
                string textForMeasurement = "Mg"; //weighted for capital letters, and for descenders

                var f = Styles.fontManual(_baseStyle);
                var s = textForMeasurement.sizeWithFont(f);
                double height = s.Height;
                double width = s.Width;

                var lineHeight = Math.Min(buttonSize.Height, height);

                var eh = Math.Max(buttonSize.Width, width);
                if (buttonSize.Width < width) buttonSize.Width = eh;
                else if (Math.Abs(lineHeight - buttonSize.Height) < 4) buttonSize.Width = eh;
                else buttonSize.Height = (eh = buttonSize.Width);

                if (isSelected && !UIDevice.CurrentDevice.UserInterfaceIdiom.HasFlag(UIUserInterfaceIdiom.Pad)) {
                    buttonSize.Width *= 0.9;
                    buttonSize.Height *= 0.9;
                }
            }

            assertTheme();
            if (_baseStyle == null) {
                throw new NotNullReferenceException("default style must be provided");
            }

            var shadow = _baseStyle.Value;
            if (isIcon && !UIDevice.CurrentDevice.UserInterfaceIdiom.HasFlag(UIUserInterfaceIdiom.Pad)) {
                var fracIconSize = UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Pad ? 0.20 : 0.30;
                var iconSize = Metrics.screenWidth * fracIconSize;
                shadow.backgroundColor = theme.background;
                shadow.outset = shadow.outset ?? ((iconSize - buttonSize.Width) / 2);
            }

            var _Background = prerenderBackground ?? theme.background;
            assertTheme();

            color normalText, normalBackground;
            color highlightedText, highlightedBackground;
            color normalBorder, highlightedBorder;
            color normalShadow, highlightedShadow;

            {
                var cnt = Styles.styleForeground(theme, fallback: Styles.fallbackForeground.main);
                normalText = cnt;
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
                if (isSelected) {
                    normalBackground = shadow.backgroundColor ?? theme.selected;
                    normalBackground = normalBackground.limit(min: theme.selected.blend(prerenderBackground ?? theme.background, recommended.uiElement.clickBlend), max: theme.selected.blend(prerenderBackground ?? theme.background, 1 - recommended.uiElement.clickBlend)).blend(theme.error);
                } else {
                    assertTheme();
                    normalBackground = shadow.backgroundColor ?? _Background;
                }
            }

            {
                if (isSelected) {
                    highlightedBackground = theme.selected;
                } else if (prerenderBackground == null) {
                    Base.currentTheme.setCurrent();
                    var ocb = Background.blend(theme.selected, 2 * recommended.uiElement.clickBlend);
                    highlightedBackground = ocb.setLightness(.8, anchor: .6);
                    highlightedBackground = highlightedBackground.mix(normalBackground, ocb.lightness);
                } else if (shadow.backgroundColor == null) {
                    highlightedBackground = prerenderBackground.Value.blend(theme.selected, recommended.uiElement.clickBlend);
                } else {
                    highlightedBackground = theme.selected.blend(theme.error, 0.1);
                }

                highlightedBackground = highlightedBackground.mix(normalBackground, 0.5);
            }

            if (useAccent) {
                assertTheme();
                var x = isGrayedOut ? Metrics.screenWidth / 90.0 : 0;
                normalText = normalBackground.contrastingOpaqueColor().blend(theme.accent, 1 - recommended.uiElement.clickBlend);
                normalBackground = normalBackground.limit(min: normalText.blend(normalBackground, x), max: normalText.blend(normalBackground, 1 - x));

                highlightedText = highlightedBackground.contrastingOpaqueColor().blend(theme.accent, 1 - recommended.uiElement.clickBlend);
                highlightedBackground = highlightedBackground.limit(min: highlightedText.blend(highlightedBackground, x), max: highlightedText.blend(highlightedBackground, 1 - x));
            }

            {
                normalBorder = highlightedBackground.setSaturation(.75, anchor: .5);
                highlightedBorder = normalBackground.setSaturation(.75, anchor: .5);

                normalShadow = normalText.toShadowColor();
                highlightedShadow = highlightedBackground.toClearColor();
            }

            double rCornerRadius;
            {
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

            rMouseDownFactor = 0;
            rMouseDownAlpha = 0;
            rInstantaneousBoost = 16;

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

            shadowColor = highlightedBackground;

            return;
        }
    }
}
