/*
 * Scene component that requests the ad types picked in the inspector. Their flags are ORed into
 * one mask. When rewarded video is among them, the reward action at index _reward of the manager's
 * RewardsList is subscribed first. The request only caches ads.
 */
using System;
using System.Linq;
using UnityEngine;


namespace GALMEZA.Plugins.Advertise.Appodeal
{
    public class AdvertiseCaller : MonoBehaviour
    {
        [SerializeField] private AdvertiseTypes[] _avalible;
        [SerializeField] private RewardTypes _reward;

        private int _adTypes;

        public int AdTypes
        {
            get
            {
                // Rebuilt from zero on each read, so inspector changes are picked up.
                _adTypes = 0;
                for (int i = 0; i < _avalible.Length; i++)
                    _adTypes |= (int) _avalible[i];
                return _adTypes;
            }
        }

        public void Call()
        {
            // Subscribing before the request means a video already loaded and shown still has its
            // reward waiting.
            if (_avalible.Contains(AdvertiseTypes.REWARDED_VIDEO))
                RewardedAdListener.OnRewardSuccess += AdvertiseManager.Instance.RewardsList[(int)_reward];
            AdvertiseManager.Instance.RequestAds(AdTypes, AdvertiseManager.ShowFailBehavior.JustCache);
        }
    }
}
