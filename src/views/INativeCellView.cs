/*
 * Declares the write-only settings of a native list cell, plus capitalized aliases whose default
 * bodies pass each value to the lowercase setter, so an implementation needs only the lowercase
 * ones.
 */
using jalrofen.drawing;

namespace jalrofen.view
{
    /// <summary>The platform's list cell behind a PortableCellView: a title line and a detail line.</summary>
    interface INativeCellView : IStrongReferenceNativeView
    {
        string text { set; }
        string detailText { set; }
        color textColor { set; }
        color detailTextColor { set; }
        Font font { set; }
        Font detailFont { set; }
        bool adjustsFontSizeToFitWidth { set; }

        /// <summary>
        /// As default interface members, these aliases are reached only through the interface type.
        /// </summary>
        string Text { set => text = value; }
        string DetailText { set => detailText = value; }
        color TextColor { set => textColor = value; }
        color DetailTextColor { set => detailTextColor = value; }
        Font Font { set => font = value; }
        Font DetailFont { set => detailFont = value; }
        bool AdjustsFontSizeToFitWidth { set => adjustsFontSizeToFitWidth = value; }
    }
}
