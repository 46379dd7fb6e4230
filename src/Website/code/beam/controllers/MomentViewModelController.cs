namespace ixsavo.view.beam.controller
{
    /// <summary>The controller of a moment load on the beam.</summary>
    class MomentViewModelController : SinglePointController
    {
    }
}
