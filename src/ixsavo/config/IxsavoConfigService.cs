namespace ixsavo.config
{
    static class IxsavoConfigService
    {
    }
}
