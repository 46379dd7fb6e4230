namespace ixsavo.view.design.controller
{
	/// <summary>Broadcasts the calculation's results to the screen's views (its update handlers are in the other part).</summary>
	partial class ResultsBroadcastController
	{
	}
}
