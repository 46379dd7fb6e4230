// Part of the iOS stand-in (stubs/iOS): the App Store review prompt; no store here, so a request is only counted.
namespace StoreKit
{
    public static class SKStoreReviewController
    {
        public static int Requests { get; private set; }
        public static void RequestReview() => Requests++;
    }
}
