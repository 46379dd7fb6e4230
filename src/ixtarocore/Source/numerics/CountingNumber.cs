namespace ixtaro.numerics
{
    internal static class CountingNumber
    {
    }
}
