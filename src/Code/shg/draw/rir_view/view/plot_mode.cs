namespace ixsavo.view.min.plot
{
	/// <summary>How a plot shows its values: as numbers on their curves.</summary>
	internal enum plot_mode { numerical }
}
