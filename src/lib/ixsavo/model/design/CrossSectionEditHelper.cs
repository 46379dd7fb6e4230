namespace ixsavo.model.design
{
    static class CrossSectionEditHelper
    {
    }
}
