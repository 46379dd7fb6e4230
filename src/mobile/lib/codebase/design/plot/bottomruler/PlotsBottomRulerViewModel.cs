/*
 * Carries the label strings, caption, absolute-scale flag and two interpolated positions for the
 * plot's bottom ruler.
 */
namespace ixsavo.view.design.plot.bottomruler
{
    /// <summary>
    /// A simple model with properties necessary to draw the bottom ruler for the plot screen.
    /// </summary>
    internal class PlotsBottomRulerViewModel
	{
        #region fields

        /// <summary>
        /// All six private fields are filled only through the setters below; nothing in the class
        /// reads them back.
        /// </summary>
        string _leftLabel, _rightLabel;
        string _leftMostLabel;
        string _rightMostLabel;
        bool _displayAbsolute;
        string _leftCaption;
        /// <summary>
        /// interpolatedLeft and interpolatedRight are the only members readable from outside.
        /// </summary>
        public double interpolatedLeft;
        public double interpolatedRight;

        #endregion

        #region setters

        public string leftLabel
        {
            set { this._leftLabel = value; }
        }

        public string rightLabel
        {
            set { this._rightLabel = value; }
        }

        public string leftMostLabel
        {
            set { this._leftMostLabel = value; }
        }

        public string rightMostLabel
        {
            set { this._rightMostLabel = value; }
        }

        public bool displayAboluteScale
        {
            set { _displayAbsolute = value; }
        }

        public string leftCaption
        {
            set { this._leftCaption = value; }
        }

        #endregion
    }
}
