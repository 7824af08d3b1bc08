/*
 * Four Appodeal callback listeners share an abstract base, and AdvertiseManager keeps them in its
 * AdsListeners array. Each listener holds a CountAdsToShow counter. The manager raises it when a
 * show is asked for before the ad has loaded. When the matching load callback arrives, a positive
 * counter is reset, the ad is shown and the shared static OnAdShow fires. The rewarded listener
 * also carries a static one-shot reward event that runs and clears when a video finishes, and
 * clears when a load fails.
 */
using UnityEngine;

namespace GALMEZA.Plugins.Advertise.Appodeal
{
    using AppodealAds.Unity.Api;

    public abstract class AdListener:IAdListener
    {
        //основное событие расчитанно на лямбду/анонимную функцию
        public static System.Action OnAdShow = () => { };

        public abstract int ListenerType { get; }
        /// <summary>
        /// Pending show requests; any positive value yields one show, because it is reset to 0
        /// rather than decremented (two requests give 2, then a single show).
        /// </summary>
        public int CountAdsToShow;

        /// <summary>
        /// true registers this object as the Appodeal callback target for its ad type, false passes
        /// null to unregister it.
        /// </summary>
        public abstract void Init(bool state);

        protected void Print(string text)
        {
            Debug.Log(text);
        }
    }

    public class NonSkippableVideoAdListener : AdListener, AppodealAds.Unity.Common.INonSkippableVideoAdListener
    {
        /// <summary>
        /// Same value AdvertiseManager passes on scene-load requests, so ListenerByType picks this
        /// listener for that mask.
        /// </summary>
        public override int ListenerType { get { return 128; } }
        public override void Init(bool state)
        {
            Appodeal.setNonSkippableVideoCallbacks(!state ? null : this);
        }

        public void onNonSkippableVideoLoaded()
        {
            Print("Non Skippable Video Loaded " + CountAdsToShow);
            // Resetting before show keeps a later load callback from showing the ad a second time.
            if (CountAdsToShow > 0)
            {
                CountAdsToShow = 0;
                Appodeal.show(ListenerType);
                OnAdShow.Invoke();
            }
        }

        /// <summary>
        /// A failed load leaves CountAdsToShow unchanged, so a later successful load still shows
        /// the pending ad.
        /// </summary>
        public void onNonSkippableVideoFailedToLoad() { Print("Video failed"); }
        public void onNonSkippableVideoShown() { Print("Video shown"); }
        public void onNonSkippableVideoClosed() { Print("Video closed"); }
        public void onNonSkippableVideoFinished() { Print("Video Finished"); }
    }

    public class RewardedAdListener : AdListener, AppodealAds.Unity.Common.IRewardedVideoAdListener
    {
        /// <summary>
        /// AdvertiseCaller subscribes the chosen reward here; handlers run once and are then
        /// dropped.
        /// </summary>
        public static event System.Action OnRewardSuccess;
        
        public override void Init(bool state)
        {
            // state is not consulted here, so this listener stays registered even when
            // SetActiveListeneers(false) runs.
            Appodeal.setRewardedVideoCallbacks(this);
        }

        public override int ListenerType {get { return Appodeal.REWARDED_VIDEO; }}

        public void onRewardedVideoLoaded()
        {
            Print("Rewarded Video Loaded " + CountAdsToShow);
            
            if (CountAdsToShow > 0)
            {
                CountAdsToShow = 0;
                Appodeal.show(ListenerType);
                OnAdShow();
            }
        }
        
        /// <summary>
        /// Dropping every pending reward makes HaveRewardCallback false, so RequestAds again
        /// refuses rewarded requests while ads are disabled.
        /// </summary>
        public void onRewardedVideoFailedToLoad() { Print("Video failed. Clearing all Callbacks");
            OnRewardSuccess = null;}
        public void onRewardedVideoShown() { Print("Video shown"); }
        public void onRewardedVideoClosed() { Print("Video closed");  }

        /// <summary>
        /// RequestAds uses this to let a rewarded request through even when ads are disabled.
        /// </summary>
        public static bool HaveRewardCallback()
        {
            return OnRewardSuccess != null;
        }
        public void onRewardedVideoFinished(int amount, string name)
        {
            Print("Reward: " + amount + " " + name);
            
            // Invoke then clear, so each subscribed reward is paid out once per finished video.
            if (OnRewardSuccess != null)
            {
                OnRewardSuccess();
                OnRewardSuccess = null;
            }
            OnAdShow();
        }
    }

    public class InterstitialAdListener : AdListener, AppodealAds.Unity.Common.IInterstitialAdListener
    {
        public override void Init(bool state)
        {
            // A false state passes null and stops interstitial callbacks.
            Appodeal.setInterstitialCallbacks(!state ? null : this);
        }

        public override int ListenerType
        {
            get { return Appodeal.INTERSTITIAL; }
        }

        public void onInterstitialLoaded()
        {
            Print("Interstitial loaded " + CountAdsToShow);

            // Shows only if a ShowOnLoad request is pending, then clears the counter so the next
            // load is only cached.
            if (CountAdsToShow > 0)
            {
                CountAdsToShow = 0;
                Appodeal.show(ListenerType);
                OnAdShow();
            }
        }

        public void onInterstitialFailedToLoad() { Print("Interstitial failed"); }
        public void onInterstitialShown() { Print("Interstitial opened"); }
        public void onInterstitialClosed() { Print("Interstitial closed"); }
        public void onInterstitialClicked() { Print("Interstitial clicked"); }
    }

    public class SkippableVideoAdListener : AdListener, AppodealAds.Unity.Common.ISkippableVideoAdListener
    {
        public override void Init(bool state)
        {
            // A false state passes null and stops skippable video callbacks.
            Appodeal.setSkippableVideoCallbacks(!state ? null : this);
        }

        public override int ListenerType { get { return Appodeal.SKIPPABLE_VIDEO; } }

        public void onSkippableVideoLoaded()
        {
            Print("Skippable Video Loaded " + CountAdsToShow);
            if (CountAdsToShow > 0)
            {
                // Reset before showing, as in the other listeners, so one pending request gives
                // one show.
                CountAdsToShow = 0;
                Appodeal.show(ListenerType);
                OnAdShow();
            }
        }

        public void onSkippableVideoFailedToLoad() { Print("Video failed"); }
        public void onSkippableVideoShown() { Print("Video shown"); }
        public void onSkippableVideoFinished() { Print("Video finished"); }
        public void onSkippableVideoClosed() { Print("Video closed"); }
    }
}
