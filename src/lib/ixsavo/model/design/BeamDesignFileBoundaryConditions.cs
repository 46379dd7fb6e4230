namespace ixsavo.model.design
{
    static class BeamDesignFileBoundaryConditions
    {
    }
}
