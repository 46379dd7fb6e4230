namespace ixsavo.model.safety
{
    /// <summary>How fully a design's checks are documented in its report.</summary>
    enum level_of_documentation_for_design { check_ixsavo_report }
}
