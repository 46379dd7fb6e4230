namespace ixsavo.calculation;

/// <summary>
/// This contains data on the geometry of the beam's cross-section.
/// </summary>
internal struct geometry_analysis
{
}
