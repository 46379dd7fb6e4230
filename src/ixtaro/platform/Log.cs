namespace ixtaro.platform
{
    static class Log
    {
    }
}
