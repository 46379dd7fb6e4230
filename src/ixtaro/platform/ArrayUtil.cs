namespace ixtaro.platform
{
    static class ArrayUtil
    {
    }
}
