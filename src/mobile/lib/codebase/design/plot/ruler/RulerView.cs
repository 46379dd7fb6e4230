/*
 * Places the ruler's length labels by configuring a LengthLabelLayoutView, which does the drawing.
 * layout keeps the frame and works out the label row's top from style constants; layoutDuringDraw
 * then needs rulerModel and both label controllers set, refreshes each controller's maxValue,
 * builds a sliding bar from the right controller and a fixed bar from the left, and lays the view
 * out across xSpan. draw only forwards to that view.
 */
using jalrofen.app;
using jalrofen.config;
using jalrofen.drawing;
using jalrofen.view;
using ixtaro.numerics;
using ixtaro.utility;
using ixsavo.view.beam;
using ixsavo.view.style;
using Label = ixsavo.view.beam.Label;

namespace ixsavo.view.design.plot.ruler
{
	internal class RulerView
	{
	    #region fields
		
		public rectangle frame;
		public double rowHeight => LengthRulerStyles.rulerTickHeight;
		double lengthLabelsTop;
		RulerPseudoModel _rulerModel;
		RulerEditLabelController _leftPositionLabelController;
		RulerEditLabelController _rightPositionLabelController;
		internal readonly LengthLabelLayoutView lengthLabelLayoutView = new LengthLabelLayoutView();
        double selectedLabelHeight => LengthRulerStyles.rulerLabelHeight;
        double _rulerScreenLocation;
        bool _enableRulerLabels;
        double stickyRadius => 2.0 * (rowHeight + LengthRulerStyles.lengthTicksBeamPadding + LengthRulerStyles.lineWidth);

        #endregion

	    #region setters

	    public RulerPseudoModel rulerModel
	    {
	        set { this._rulerModel = value; }
	    }

	    public RulerEditLabelController leftPositionLabelController
	    {
	        set { this._leftPositionLabelController = value; }
	    }

	    public RulerEditLabelController rightPositionLabelController
	    {
	        set { this._rightPositionLabelController = value; }
	    }

	    public double rulerScreenLocation
	    {
	        set { this._rulerScreenLocation = value; }
	    }

	    /// <summary>The part of the diagrams the ruler marks (its selected marker's width, left of its right end).</summary>
	    public double SignificantRangeLeft { get; set; }
	    public double SignificantRangeRight { get; set; }

	    public bool enableRulerLabels
	    {
	        set
	        {
			    _enableRulerLabels = value;
	        }
	    }

	    #endregion
	    
	    #region methods
		
		public void draw(IGraphics g)
		{
            lengthLabelLayoutView.draw(g);
		}

		public void layout(rectangle frame)
		{
		    this.frame = frame;

			// Measured from zero rather than frame.y: label padding, two tick rows, beam padding,
			// two label paddings and half a line width. layoutDuringDraw reads it, so layout must
			// run first.
			lengthLabelsTop = LengthRulerStyles.additionalLabelPaddingForRuler + (LengthRulerStyles.rulerTickHeight * 2.0) + LengthRulerStyles.lengthTicksBeamPadding + LengthRulerStyles.betweenBeamAndRulerLabelPadding + LengthRulerStyles.labelToBeamPadding + (LengthRulerStyles.lineWidth / 2.0);
		}
		
		public void layoutDuringDraw(IG graphicsFactory, double xSpan, ISelectableController preSelection, ISelectableController selection, number_display_formatting notation, double x, bool enableRulerLabels)
		{
            // This argument replaces whatever the enableRulerLabels setter stored.
            this._enableRulerLabels = enableRulerLabels;
            // The left label's maximum is the reference position and the right's its negation,
            // both in display units; a position of 3 gives 3 and -3.
            _leftPositionLabelController.maxValue = _rulerModel.displayReferencePosition.displayUnits.get(_rulerModel.displayReferencePosition.value);
            _rightPositionLabelController.maxValue = _rulerModel.displayReferencePosition.displayUnits.get(-_rulerModel.displayReferencePosition.value);
            lengthLabelLayoutView.graphicsFactory = graphicsFactory;

            lengthLabelLayoutView.xWidth = xSpan;
            lengthLabelLayoutView.selection = selection;
            lengthLabelLayoutView.preSelection = preSelection;

            lengthLabelLayoutView.slideableBarY = lengthLabelsTop;
            lengthLabelLayoutView.notation = notation;
            lengthLabelLayoutView.rowHeight = rowHeight;
            lengthLabelLayoutView.selectedRowHeight = selectedLabelHeight;

            // New bars are built on every call; the sliding bar from the right controller has
            // draggingLimit set, the fixed bar from the left does not.
            lengthLabelLayoutView.slideableBar = new LengthRuler
                {
                    displayUnitsInfo = _rulerModel.displayReferencePosition.displayUnits,
                    label = _rightPositionLabelController.label,
                    controller = _rightPositionLabelController,
                    draggingLimit = true
                };
            lengthLabelLayoutView.fixedBar = new LengthRuler
                {
                    displayUnitsInfo = _rulerModel.displayReferencePosition.displayUnits,
                    label = _leftPositionLabelController.label,
                    controller = _leftPositionLabelController
                };

            // Zero until rulerScreenLocation is set.
            lengthLabelLayoutView.fixedTickMarkXCenter = this._rulerScreenLocation;

            // Runs last, after every input above is in place.
            lengthLabelLayoutView.layout(xSpan);
        }
		
		#endregion
	}
}
