/*
 * Describes how a label is drawn: colours, font, border, padding, corner radius, alignment and
 * shadow. Because label_settings is a struct, each assignment copies it, and changes must be
 * written back to their owner. Several members share storage: stroke, font and color wrap Border,
 * Font and Foreground. The location properties and the centeredX and centeredY flags all read and
 * write horizontalAlign and verticalAlign.
 */
namespace beamer.common.render
{
    struct label_settings
    {
        public const double LabelPaddingX = 8d;
        public const double LabelPaddingY = 1d;

        public jalrofen.drawing.SolidBrush Background;
        public jalrofen.drawing.color Foreground;
        public jalrofen.drawing.Font Font;
        public horizontal_alignment horizontalAlign;
        public vertical_alignment verticalAlign;
        public jalrofen.drawing.Pen Border;
        public double PaddingX;
        public double PaddingY;
        public double cornerRadius;
        public jalrofen.vectors.Vector textLine;
        public bool disableIcon;
        /// <summary>Extra space between characters.</summary>
        public decimal kern;
        public jalrofen.drawing.Pen stroke { get => Border; set => Border = value; }
        public jalrofen.drawing.Font font { get => Font; set => Font = value; }
        public jalrofen.drawing.color color { get => Foreground; set => Foreground = value; }
        public LabelJustification justification;
        /// <summary>
        /// The casts rely on each enum pair keeping the same order, with left or top at 0, center
        /// at 1, and right or bottom at 2; reordering either enum would remap locations.
        /// </summary>
        public HorizontalLabelLocation horizontalLocation { get => (HorizontalLabelLocation)horizontalAlign; set => horizontalAlign = (horizontal_alignment)value; }
        public VerticalLabelLocation verticalLocation { get => (VerticalLabelLocation)verticalAlign; set => verticalAlign = (vertical_alignment)value; }
        public bool useDropShadow;

        public bool centeredX
        {
            get { return horizontalAlign == horizontal_alignment.center; }
            // Setting false picks left whatever the earlier value was, so a right-aligned label
            // set to false becomes left-aligned.
            set { horizontalAlign = value ? horizontal_alignment.center : horizontal_alignment.left; }
        }

        public bool centeredY
        {
            get { return verticalAlign == vertical_alignment.center; }
            // Likewise, false picks top even when the label was aligned to the bottom.
            set { verticalAlign = value ? vertical_alignment.center : vertical_alignment.top; }
        }

        public enum horizontal_alignment
        {
            left = 0,
            center = 1,
            right = 2,
        }

        public enum vertical_alignment
        {
            top = 0,
            center = 1,
            bottom = 2,
        }
    }

    /// <summary>How a label's lines line up, and where the label sits by its point (as horizontalAlign and verticalAlign).</summary>
    enum LabelJustification { left, center, right }
    enum HorizontalLabelLocation { left, center, right }
    enum VerticalLabelLocation { top, center, bottom }
}
