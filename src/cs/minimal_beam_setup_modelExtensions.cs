namespace ixsavo.model.calculation
{
    /// <summary>
    /// Holds no members; nothing extends the setup model from here.
    /// </summary>
    static class minimal_beam_setup_modelExtensions
    {
    }
}
