// Stand-in of the Heyzap ad SDK: there is no ad network here, so no ad is ever available and Show shows nothing.
namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void Start(string publisherId, int flags) { }
    }

    public static class HZIncentivizedAd
    {
        public static void Fetch() { }
        public static bool IsAvailable() => false;
        public static void Show() { }
    }

    public static class HZInterstitialAd
    {
        public static void Show() { }
    }
}
