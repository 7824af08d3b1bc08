/*
 * Singleton that starts Appodeal, routes every ad request and triggers ads on startup, on scene
 * load and on resume. Awake initialises the SDK and registers the listeners. RequestAds shows an
 * ad if it is loaded. Otherwise it may mark the matching listener to show on load, and it always
 * asks for a cache. Rewards are actions chosen by index from RewardsList and carried through
 * RewardedAdListener's static event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CheckFile;
using GameItems;
using GALMEZA.Patterns;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace GALMEZA.Plugins.Advertise.Appodeal
{
    public class AdvertiseManager : SingletonMonoBehaviour<AdvertiseManager>
    {
        private const string appKey = "YOUR_APPODEAL_APP_KEY";
        private const bool IS_TEST = false;
        
        private const int INACTIVE_SHOW_TIME = 15;
        private const int AD_COINS_REWARD = 5;
        private static bool _isAdsDisabled;
        /// <summary>
        /// Order matters: ListenerByType returns the first listener whose type bits all lie in the
        /// mask.
        /// </summary>
        public static AdListener[] AdsListeners = new AdListener[]
        {
            new NonSkippableVideoAdListener(),
            new RewardedAdListener(),
            new InterstitialAdListener(),
            new SkippableVideoAdListener(),
        };
        
        /// <summary>
        /// Mask passed to confirm, initialize and cache, and used for the request made when the
        /// file check in Start succeeds.
        /// </summary>
        private int _avalibleTypes = 131;
        private readonly string[] _adsLevels = {"MainMenu"};
        private DateTime _pauseDateTime;
        /// <summary>
        /// Resume path: caches an interstitial without showing it.
        /// </summary>
        private Action _pauseAds = () => { Instance.RequestAds(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL, ShowFailBehavior.JustCache); };
        /// <summary>
        /// Start path: shows the interstitial as soon as it loads.
        /// </summary>
        private Action _onStartAds = () =>
        {
            Instance.RequestAds(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL, ShowFailBehavior.ShowOnLoad);
        };
        private YieldInstruction _delay = new WaitForSeconds(3f);
        
        /// <summary>
        /// Indexed by (int)RewardTypes in AdvertiseCaller, so entries must stay in enum order;
        /// index 0 only logs.
        /// </summary>
        public List<Action> RewardsList = new List<Action>
        {
            () => { Debug.Log("Null Reward"); },
            () =>
            {
                Debug.Log("AddGold");
                Wallet.AddGold(AD_COINS_REWARD);
            },
            () => { PlayerStats.instance.HealUp(); },
            () =>
            {
                CraftManager.instance.Skip();
                Singleton<SimpleBanner>.Instance.banner.SetActive(true);
            },
            () =>
            {
                CraftManager.instance.AddNessesaryItems();
                Singleton<SimpleBanner>.Instance.banner.SetActive(true);
            },
            () =>
            {
                PlayerStats.instance.SetDefaultStats();
                PlayerStats.instance.SetDefaultPosition();
                SaveController.instance.GameOver(false);
            },
            () => { Debug.Log("Pet delegate not exist"); },
        };

        public enum ShowFailBehavior : byte
        {
            JustCache,
            ShowOnLoad,
            ShowError,
        }

        /// <summary>
        /// Fires only on a real change, before the field is updated, so handlers reading
        /// IsAdsDisabled still see the old value.
        /// </summary>
        public static event Action<bool> OnAdsDisableChange = state => { };
        
        public event Action OnInitFinished = () => { };
        
        public static bool IsAdsDisabled {
            get { return _isAdsDisabled;}
            set
            {
                if (value != _isAdsDisabled)
                    OnAdsDisableChange(value);
                _isAdsDisabled = value;
                Debug.LogWarning("[AdvertiseManager] IsAdsDisabled: " + _isAdsDisabled);
                // Disabling unregisters listeners, but re-enabling does not register them again.
                if (_isAdsDisabled)
                    SetActiveListeneers(false);
            }
        }

        private void Awake()
        {
            base.Awake();
            IsAdsDisabled = false;
            // IsAdsDisabled was just set false, so initialisation always runs from Awake.
            Initialize();
        }

        void Start()
        {
            // Loads BlockScene and caches every configured type; the delayed start interstitial
            // below is scheduled either way.
            if (CheckFile.CheckFile.AdsFileExist)
            {
                SceneManager.LoadScene("BlockScene");
                RequestAds(_avalibleTypes, ShowFailBehavior.JustCache);
            }

            StartCoroutine(Delay(_delay, _onStartAds));
        }

        private void Initialize()
        {
            if (IsAdsDisabled)
                return;
            
            // SDK order is confirm, initialize, then cache. OnInitFinished fires during Awake, so
            // later subscribers miss it.
            AppodealAds.Unity.Api.Appodeal.confirm(_avalibleTypes);
            AppodealAds.Unity.Api.Appodeal.initialize(appKey, _avalibleTypes);
            AppodealAds.Unity.Api.Appodeal.cache(_avalibleTypes);
            SetActiveListeneers(true);
            
            OnInitFinished();
        }

        public static void SetActiveListeneers(bool state)
        {
            for (int i = 0; i < AdsListeners.Length; i++)
                AdsListeners[i].Init(state);
        }
        
        void OnEnable()
        {
            SceneManager.sceneLoaded += SceneLoaded;
        }

        void OnDisable()
        {
            SceneManager.sceneLoaded -= SceneLoaded;
        }

        void SceneLoaded(Scene scene, LoadSceneMode mode)
        {
            // Both the loaded scene and LevelLoader.LevelToLoad must be in _adsLevels.
            if (_adsLevels.Contains(scene.name) && _adsLevels.Contains(LevelLoader.LevelToLoad))
            {
                Debug.Log("Show Ads On Scene Load");
                RequestAds(128, ShowFailBehavior.ShowOnLoad);
            }
        }

        void OnApplicationPause(bool state)
        {
            if (state)
                _pauseDateTime = DateTime.Now;
            else
            {
                // A resume with no recorded pause is skipped.
                if (_pauseDateTime == default(DateTime))
                    return;
                var timeDelta = DateTime.Now - _pauseDateTime;
                // Example: paused 20 s, and 20 > 15, so an interstitial is cached 3 s after
                // resuming.
                if (timeDelta.TotalSeconds > INACTIVE_SHOW_TIME)
                    StartCoroutine(Delay(_delay, _pauseAds));

            }
        }

        IEnumerator Delay(YieldInstruction delay, Action action)
        {
            yield return delay;
            action();
        }
        
        /// <summary>
        /// Example: mask 128 gives 128 &amp; 128 == 128 and matches the non-skippable listener.
        /// Returns null when no listener's bits are all in the mask.
        /// </summary>
        AdListener ListenerByType(int type)
        {
            for (int i = 0; i < AdsListeners.Length; i++)
                if ((AdsListeners[i].ListenerType & type) == AdsListeners[i].ListenerType)
                    return AdsListeners[i];
            return null;
        }

        public void RequestAds(int adTypes, ShowFailBehavior showType = ShowFailBehavior.JustCache)
        {
            Debug.Log("[AdvertiseManager] Request Ads: " + adTypes + showType);
            // Disabled ads block the request unless the mask includes rewarded video and a reward
            // handler is pending.
            if ((adTypes & AppodealAds.Unity.Api.Appodeal.REWARDED_VIDEO) == 0 || !RewardedAdListener.HaveRewardCallback())
                if (IsAdsDisabled)
                    return;

            if (AppodealAds.Unity.Api.Appodeal.isLoaded(adTypes))
                AppodealAds.Unity.Api.Appodeal.show(adTypes);
            else
            {
                switch (showType)
                {
                    case ShowFailBehavior.ShowError:
                        ErrorDialog.Instance.SetError(ErrorDialog.ErrorType.RewardNotReady, null, null);
                        break;
                    case ShowFailBehavior.ShowOnLoad:
                        // The matched listener's load callback will then show the ad.
                        ListenerByType(adTypes).CountAdsToShow++;
                        break;
                }

                // Reached for every behaviour, JustCache included, whenever the ad is not loaded.
                AppodealAds.Unity.Api.Appodeal.cache(adTypes);
            }
        }
    }
}
