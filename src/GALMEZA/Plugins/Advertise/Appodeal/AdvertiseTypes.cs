namespace GALMEZA.Plugins.Advertise.Appodeal
{
    /// <summary>
    /// The ad formats, as the SDK's type values, so that they can be ORed into its mask.
    /// </summary>
    public enum AdvertiseTypes
    {
        INTERSTITIAL = AppodealAds.Unity.Api.Appodeal.INTERSTITIAL,
        SKIPPABLE_VIDEO = AppodealAds.Unity.Api.Appodeal.SKIPPABLE_VIDEO,
        REWARDED_VIDEO = AppodealAds.Unity.Api.Appodeal.REWARDED_VIDEO,
    }
}
