/*
 * Offers a bootstrap entry that takes an App; its body is empty.
 */
namespace jalrofen.app
{
    static class MobileAppBootstrapper
    {
        public static void bootstrap(App app)
        {
        }
    }
}
