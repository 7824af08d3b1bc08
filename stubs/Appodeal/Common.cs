// Stand-in for the Appodeal ad SDK's client and listener interfaces.
namespace AppodealAds.Unity.Common
{
    public interface IAppodealAdsClient
    {
        void confirm(int adTypes);
        void initialize(string appKey, int adTypes);
        void cache(int adTypes);
        bool isLoaded(int adTypes);
        void show(int adTypes);
        void setInterstitialCallbacks(IInterstitialAdListener listener);
        void setSkippableVideoCallbacks(ISkippableVideoAdListener listener);
        void setNonSkippableVideoCallbacks(INonSkippableVideoAdListener listener);
        void setRewardedVideoCallbacks(IRewardedVideoAdListener listener);
    }

    public interface IInterstitialAdListener
    {
        void onInterstitialLoaded();
        void onInterstitialFailedToLoad();
        void onInterstitialShown();
        void onInterstitialClosed();
        void onInterstitialClicked();
    }

    public interface ISkippableVideoAdListener
    {
        void onSkippableVideoLoaded();
        void onSkippableVideoFailedToLoad();
        void onSkippableVideoShown();
        void onSkippableVideoFinished();
        void onSkippableVideoClosed();
    }

    public interface INonSkippableVideoAdListener
    {
        void onNonSkippableVideoLoaded();
        void onNonSkippableVideoFailedToLoad();
        void onNonSkippableVideoShown();
        void onNonSkippableVideoFinished();
        void onNonSkippableVideoClosed();
    }

    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoLoaded();
        void onRewardedVideoFailedToLoad();
        void onRewardedVideoShown();
        void onRewardedVideoFinished(int amount, string name);
        void onRewardedVideoClosed();
    }
}
