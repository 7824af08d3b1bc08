// Stand-in for the Appodeal ad network: no ad is fetched. cache() starts a load of each type, the host
// ends the loads with Answer(), and a loaded ad is used up when it is shown.
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Android
{
    public class AndroidAppodealClient : IAppodealAdsClient
    {
        public static AndroidAppodealClient Network { get; private set; }

        int _loading;
        int _loaded;
        IInterstitialAdListener _interstitial;
        ISkippableVideoAdListener _skippable;
        INonSkippableVideoAdListener _nonSkippable;
        IRewardedVideoAdListener _rewarded;

        public AndroidAppodealClient()
        {
            Network = this;
        }

        /// <summary>
        /// Only logs, where the real SDK acts on the confirmation.
        /// </summary>
        public void confirm(int adTypes) { Debug.Log("[Appodeal] confirm " + adTypes); }
        /// <summary>
        /// Only logs, while the real initialize starts the SDK.
        /// </summary>
        public void initialize(string appKey, int adTypes) { Debug.Log("[Appodeal] initialize " + appKey + " " + adTypes); }
        public void setInterstitialCallbacks(IInterstitialAdListener listener) { Log("interstitial", listener); _interstitial = listener; }
        public void setSkippableVideoCallbacks(ISkippableVideoAdListener listener) { Log("skippable", listener); _skippable = listener; }
        public void setNonSkippableVideoCallbacks(INonSkippableVideoAdListener listener) { Log("non skippable", listener); _nonSkippable = listener; }
        public void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) { Log("rewarded", listener); _rewarded = listener; }

        public void cache(int adTypes)
        {
            Debug.Log("[Appodeal] cache " + adTypes);
            _loading |= adTypes;
        }

        public bool isLoaded(int adTypes)
        {
            bool loaded = (_loaded & adTypes) != 0;
            Debug.Log("[Appodeal] isLoaded " + adTypes + ": " + loaded);
            return loaded;
        }

        // Shows the first loaded ad of the types asked for.
        public void show(int adTypes)
        {
            // The callbacks below fire at once and in a row, while the real SDK plays the ad and
            // calls them as it is watched; the reward amount is always 1 here, not the amount set
            // for the placement.
            int type = 1;
            while (type <= adTypes && (adTypes & _loaded & type) == 0)
                type <<= 1;
            Debug.Log("[Appodeal] show " + adTypes + (type <= adTypes ? ": showing " + type : ": none loaded"));
            if (type > adTypes)
                return;
            _loaded &= ~type;
            if (type == Appodeal.INTERSTITIAL)
            {
                _interstitial?.onInterstitialShown();
                _interstitial?.onInterstitialClosed();
            }
            else if (type == Appodeal.SKIPPABLE_VIDEO)
            {
                _skippable?.onSkippableVideoShown();
                _skippable?.onSkippableVideoFinished();
                _skippable?.onSkippableVideoClosed();
            }
            else
            {
                _nonSkippable?.onNonSkippableVideoShown();
                _nonSkippable?.onNonSkippableVideoFinished();
                _nonSkippable?.onNonSkippableVideoClosed();
                _rewarded?.onRewardedVideoShown();
                _rewarded?.onRewardedVideoFinished(1, "reward");
                _rewarded?.onRewardedVideoClosed();
            }
        }

        // The host's part: the network answers every load in progress, with an ad or without one.
        public void Answer(bool withAd)
        {
            int answered = _loading;
            _loading = 0;
            if (withAd)
                _loaded |= answered;
            Debug.Log("[Appodeal] network answered " + answered + (withAd ? " with ads" : " with no ads"));
            if ((answered & Appodeal.INTERSTITIAL) != 0 && _interstitial != null)
                if (withAd) _interstitial.onInterstitialLoaded(); else _interstitial.onInterstitialFailedToLoad();
            if ((answered & Appodeal.SKIPPABLE_VIDEO) != 0 && _skippable != null)
                if (withAd) _skippable.onSkippableVideoLoaded(); else _skippable.onSkippableVideoFailedToLoad();
            if ((answered & Appodeal.REWARDED_VIDEO) != 0 && _nonSkippable != null)
                if (withAd) _nonSkippable.onNonSkippableVideoLoaded(); else _nonSkippable.onNonSkippableVideoFailedToLoad();
            if ((answered & Appodeal.REWARDED_VIDEO) != 0 && _rewarded != null)
                if (withAd) _rewarded.onRewardedVideoLoaded(); else _rewarded.onRewardedVideoFailedToLoad();
        }

        static void Log(string format, object listener)
        {
            Debug.Log("[Appodeal] " + format + " callbacks " + (listener == null ? "removed" : "set"));
        }
    }
}
