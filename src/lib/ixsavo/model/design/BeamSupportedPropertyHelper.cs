namespace ixsavo.model.design
{
    static class BeamSupportedPropertyHelper
    {
    }
}
