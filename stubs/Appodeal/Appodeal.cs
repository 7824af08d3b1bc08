// Stand-in for the Appodeal ad SDK's static API: each call goes to the SDK's client, which the
// project's AppodealAdsClientFactory makes once.
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
    public class Appodeal
    {
        public const int INTERSTITIAL = 1;
        public const int SKIPPABLE_VIDEO = 2;
        public const int REWARDED_VIDEO = 128;

        static IAppodealAdsClient client;

        static IAppodealAdsClient getInstance()
        {
            return client ?? (client = AppodealAdsClientFactory.GetAppodealAdsClient());
        }

        public static void confirm(int adTypes) { getInstance().confirm(adTypes); }
        public static void initialize(string appKey, int adTypes) { getInstance().initialize(appKey, adTypes); }
        public static void cache(int adTypes) { getInstance().cache(adTypes); }
        public static bool isLoaded(int adTypes) { return getInstance().isLoaded(adTypes); }
        public static void show(int adTypes) { getInstance().show(adTypes); }
        public static void setInterstitialCallbacks(IInterstitialAdListener listener) { getInstance().setInterstitialCallbacks(listener); }
        public static void setSkippableVideoCallbacks(ISkippableVideoAdListener listener) { getInstance().setSkippableVideoCallbacks(listener); }
        public static void setNonSkippableVideoCallbacks(INonSkippableVideoAdListener listener) { getInstance().setNonSkippableVideoCallbacks(listener); }
        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) { getInstance().setRewardedVideoCallbacks(listener); }
    }
}
