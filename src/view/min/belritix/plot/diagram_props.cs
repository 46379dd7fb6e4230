using ixsavo.model.plots;

namespace ixsavo.view.min.plot;

/// <summary>
/// What a diagram plots: its curve for the nominal load and, for a load given with several
/// magnitudes, the curves of each magnitude (PlotViewGroupHelper.receiveProps).
/// </summary>
internal record diagram_props
{
	public string diagram_data_key { get; init; }
	public plot_model nominalData { get; init; }
	public dynamic_plot[] dynamicPlots { get; init; } = [];
	/// <summary>Pairs of (diagram key, magnitude key) of the loads given with two magnitudes.</summary>
	public ixtaro.strings.deflection_loads[][] diagram_magnitude_pairs { get; init; } = [];
}

/// <summary>The curves of one load magnitude: lower, nominal and upper plots, and the curve drawn.</summary>
internal class dynamic_plot : triple<plot_model, plot_model, plot_model>
{
	public ixtaro.strings.deflection_loads diagram_key;
	public ixtaro.strings.deflection_loads magnitude_key;
	public plot_model data;
	public string label;
}
