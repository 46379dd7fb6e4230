using ixsavo.model.plots;

namespace ixsavo.view.min.plot;

internal partial class PlotViewRenderState
{
    (plot_model, plot_view_model)? _plot;
}
