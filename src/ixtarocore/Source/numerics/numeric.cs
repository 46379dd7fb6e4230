namespace ixtaro.numerics
{
    internal static class numeric
    {
    }
}
