namespace ixtaro.numerics
{
    internal static class NumberFactory
    {
    }
}
