namespace ixsavo.model.design
{
    static class BeamResultFile
    {
    }
}
