namespace ixsavo.view.beam.controller
{
    /// <summary>The controller of a support on the beam (a ConstraintModel).</summary>
    class SupportViewModelController : SinglePointController
    {
        /// <summary>The spring support anchored at the same point as this support, if any.</summary>
        public SupportViewModelController _anchored_spring;
    }
}
