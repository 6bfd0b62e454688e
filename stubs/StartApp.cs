// Stand-in for the StartApp ad SDK, which can't be had here: no ad is fetched or shown, the calls
// are only printed.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void loadAd() => Console.WriteLine("StartApp: interstitial loaded");
        public static void showAd() => Console.WriteLine("StartApp: interstitial shown");
    }
}
