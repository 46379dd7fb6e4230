namespace ixsavo.view.design.controller
{
	partial class BeamDesignViewController
	{
	}
}
