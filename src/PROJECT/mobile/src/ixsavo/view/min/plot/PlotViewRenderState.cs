/*
 * Holds the state for drawing one plot view: x and y scales, plot, ruler and other labels, path
 * and arrow-grid coordinates with arrowGridSign, and x-axis points. It also holds the units,
 * notation, an inverted-axis flag and an optional abs. plot is write-only.
 */
using jalrofen.config;
using jalrofen.app;
using jalrofen.vectors;
using ixsavo.model.plots;

namespace ixsavo.view.min.plot;

internal partial class PlotViewRenderState
{
    public double viewXScale;
    public double viewYScale;
    public PlotLabelViewModel[] plotLabels;
    public PlotLabelViewModel[] rulerLabels;
    public PlotLabelViewModel[] otherSpecialLabels;
    public Vector vpathX;
    public Vector vpathY;
    public Vector arrowGridX;
    public Vector arrowGridY;
    public Bector arrowGridSign;
    public Vector xaxisPointsX;
    public Vector xaxisPointsY;
    public LightweightUserUnitsFacade userUnits;
    public number_display_formatting notation;
    public bool invertedAxis;
    public double? abs;

    public (plot_model, plot_view_model)? plot  { set => this._plot = value; }
}
