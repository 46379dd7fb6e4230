/*
 * Shows a fixed three-paragraph note about reaction limits inside a card. Each paint reloads the
 * text, and stepMeasureString picks the largest font size no larger than 14 at which the lines fit
 * within the bounds minus 20. The styling in style is overwritten on each paint by the measured
 * font.
 */
namespace ixsavo.view.design.editor
{
    using jalrofen.core.config;
    using jalrofen.drawing;
    using jalrofen.platform;
    using jalrofen.view;
    using ixsavo.view.components;
    using font = jalrofen.drawing.Font;

    internal class DisclaimerView : Card
    {
        private PortableTextView _textView;

        private PortableTextView textView
        {
            set
            {
                this._textView = value;
            }
        }

        private theme theme => theme.active_theme;

        public override void create()
        {
            this.textView = new PortableTextView();
            this.addSubview(this._textView);
        }

        public override void style()
        {
            this._textView.style();
            this._textView.placeholder = "I am ...";
            this._textView.font_size = 20;
            this._textView.noteFont(font.sys(20));
            this._textView.inputFont(font.sys(20));
            this._textView.placeholderColor = this.theme.borders(jalrofen.core.config.border_regions.bottom).foreground;
            this._textView.transparent = true;
            this._textView.caretWidth = 5;
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            rectangle frame = this.Bounds;
            this._textView.Frame = frame.insetBy(15, 10);
        }

        /// <summary>
        /// Sets the text, font and frame again on every paint, so bounds changes are picked up, at
        /// the cost of a measurement each time.
        /// </summary>
        public override void paint(IGraphics g)
        {
            string line1 = "NOTE: Certain loading configurations are possible such that section stresses can be built up within acceptable limits even when the reactions themselves exceed the maximum allowed value.";
            string dline2 = "Examples: Misalignment of bolts near compression edge, improper neutral axis of bolt grouping, ineffective grouting of base plate, inadequate post embedment, ";
            string dline3 = "presence of a floor overhang or other structure detail causing shift in neutral axis, etc. Use appropriate judgment in deciding if beam post can be used in these cases.";
            int baseSize = 14;
            (int size, int offset) step3 = this.stepMeasureString(g, line1, dline2, dline3, baseSize);
            font lineFont = font.sys(step3.size);
            // The frame is first inset by 14 and 8 for the text reset, then finally by 11 and 8.
            this._textView.Frame = this.Bounds.insetBy(14, 8);
            this._textView.FrameChanged();
            this._textView.clear();
            this._textView.text = string.Join("\n", line1, dline2, dline3);
            this._textView.font_size = step3.size;
            this._textView.noteFont(lineFont);
            this._textView.inputFont(lineFont);
            this._textView.Frame = this.Bounds.insetBy(11, 8);
        }

        /// <summary>
        /// Binary search on font size between 0 and size. A midpoint that fits raises the lower
        /// bound; one that does not lowers the upper bound to the midpoint minus 1. Once the gap is
        /// 4 or less, it tests lower bound plus 4 and returns that size or the lower bound. For 14:
        /// 7 fits, so the lower bound is 7; 10 is too wide, so the upper bound is 9; the gap is 2,
        /// so 11 is tested, giving 11 or 7. offset is always 0.
        /// </summary>
        private (int size, int offset) stepMeasureString(IGraphics g, string line1, string dline2, string dline3, int size)
        {
            int maximumWidth = (int)this.Bounds.width - 20;
            int maximumSize = size;
            int minimumSize = 0;
            var givenFont = font.sys(size);
            (int size, int offset) measurement;

            while (true)
            {
                int currentSteppingSize = maximumSize - minimumSize;

                if (currentSteppingSize <= 4)
                {
                    maximumSize = minimumSize + 4;
                    givenFont = new font(givenFont.name, maximumSize);
                    rectangle maximumMeasurement = g.measureLines(new[] { line1, dline2, dline3 }, givenFont, true);

                    if (maximumMeasurement.width > maximumWidth)
                    {
                        measurement.size = minimumSize;
                    }
                    else
                    {
                        measurement.size = maximumSize;
                    }

                    measurement.offset = 0;
                    break;
                }

                int fullSize = (maximumSize + minimumSize) / 2;
                givenFont = new font(givenFont.name, fullSize);
                var measureOfFullSize = g.measureLines(new[] { line1, dline2, dline3 }, givenFont);

                if (measureOfFullSize.width <= maximumWidth)
                {
                    minimumSize = fullSize;
                    continue;
                }
                else
                {
                    maximumSize = fullSize - 1;
                }
            }

            return measurement;
        }
    }
}
