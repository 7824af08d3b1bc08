namespace GALMEZA.Plugins.Advertise.Appodeal
{
    /// <summary>
    /// One value per entry of AdvertiseManager.RewardsList, in its order.
    /// </summary>
    public enum RewardTypes
    {
        None,
        Gold,
        Heal,
        SkipCraft,
        CraftItems,
        Revive,
        Pet,
    }
}
