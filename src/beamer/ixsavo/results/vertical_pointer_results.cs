namespace ixsavo.model.calculation
{
    internal struct vertical_pointer_results
    {
    }
}
