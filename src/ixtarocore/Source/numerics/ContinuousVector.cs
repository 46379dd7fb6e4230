namespace ixtaro.numerics
{
    internal static class ContinuousVector
    {
    }
}
